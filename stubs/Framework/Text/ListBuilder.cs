// Stand-in for the maker's framework (OBSAVEL.Text): a text list written as prefix, items joined by a separator, and suffix.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace OBSAVEL.Text
{
	/// <summary>
	/// Writes prefix + items joined by the separator + suffix. An empty list writes nothing (callers
	/// pass writeWhenEmpty false). Items are added whole (AppendItem) or in pieces (Append, closed by NewItem).
	/// </summary>
	public class ListBuilder
	{
		readonly string prefix, separator, suffix;
		readonly List<StringBuilder> items = new List<StringBuilder>();
		bool itemOpen;

		public ListBuilder(string separator)
			: this("", separator, "")
		{
		}

		public ListBuilder(string prefix, string separator, string suffix)
			: this(prefix, separator, suffix, false)
		{
		}

		public ListBuilder(string prefix, string separator, string suffix, bool writeWhenEmpty)
			: this(prefix, separator, suffix, writeWhenEmpty, null)
		{
		}

		public ListBuilder(string prefix, string separator, string suffix, bool writeWhenEmpty, IEnumerable items)
		{
			this.prefix = prefix ?? "";
			this.separator = separator ?? "";
			this.suffix = suffix ?? "";
			if (items != null)
				AppendItems(items);
		}

		/// <summary>Written after each line break inside an item, so the lines of a multi-line item stay together.</summary>
		public string Indent { get; set; }

		public int ItemCount
		{
			get { return items.Count; }
		}

		/// <summary>Adds a whole item. Without args the text is taken as it is (no String.Format); empty text adds nothing.</summary>
		public void AppendItem(string format, params object[] args)
		{
			string text = Format(format, args);
			if (String.IsNullOrEmpty(text))
				return;
			items.Add(new StringBuilder(text));
			itemOpen = false;
		}

		/// <summary>Adds each value as an item, written with ToString.</summary>
		public void AppendItems(IEnumerable values)
		{
			foreach (object value in values)
				AppendItem(Convert.ToString(value));
		}

		/// <summary>Adds text to the open item, starting a new item when none is open.</summary>
		public void Append(string format, params object[] args)
		{
			if (!itemOpen)
			{
				items.Add(new StringBuilder());
				itemOpen = true;
			}
			items[items.Count - 1].Append(Format(format, args));
		}

		/// <summary>Closes the open item, so the next Append starts another.</summary>
		public void NewItem()
		{
			itemOpen = false;
		}

		public override string ToString()
		{
			if (items.Count == 0)
				return "";
			StringBuilder text = new StringBuilder(prefix);
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0)
					text.Append(separator);
				text.Append(IndentLines(items[i].ToString()));
			}
			return text.Append(suffix).ToString();
		}

		static string Format(string format, object[] args)
		{
			return args == null || args.Length == 0 ? format : String.Format(format, args);
		}

		string IndentLines(string item)
		{
			if (String.IsNullOrEmpty(Indent))
				return item;
			string indent = Indent;
			return Regex.Replace(item, "\n(?=[^\n])", m => "\n" + indent);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.WebUI
{
	/// <summary>
	/// Edits a filter's values as text in one box, the values separated by commas. The posted text
	/// is written back to the filter before the page's events run.
	/// </summary>
	public class FilterValueEditor : TextBox
	{
		readonly ReportFilterColumn filter;

		public FilterValueEditor(ReportFilterColumn filter)
		{
			this.filter = filter;
			ID = "values";
			// The text is made from the filter on every request, so it needs no view state.
			EnableViewState = false;
			List<string> values = new List<string>();
			foreach (ReportFilterValue value in filter.Values)
				values.Add(value.ValueExpression);
			Text = string.Join(", ", values.ToArray());
			TextChanged += new EventHandler(WriteValues);
		}

		/// <summary>
		/// Keeps one filter value per piece of text that converts to the column's data type; empty
		/// pieces and text that does not convert are left out.
		/// </summary>
		void WriteValues(object sender, EventArgs e)
		{
			List<string> values = new List<string>();
			foreach (string piece in Text.Split(','))
			{
				string value = piece.Trim();
				if (value.Length > 0 && Converts(value))
					values.Add(value);
			}

			for (int i = 0; i < values.Count; i++)
			{
				if (i < filter.Values.Count)
					filter.Values[i].ValueExpression = values[i];
				else
					filter.Values.Add(values[i]);
			}
			while (filter.Values.Count > values.Count)
				filter.Values.RemoveAt(filter.Values.Count - 1);
		}

		bool Converts(string value)
		{
			try
			{
				return filter.Column.DataType.Converter.ConvertFromString(value) != null;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}

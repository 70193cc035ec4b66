// Stand-in for the maker's framework (OBSAVEL.ComponentModel): formats values with a .NET format specifier.
using System;

namespace OBSAVEL.ComponentModel
{
	/// <summary>Formats values with one .NET format specifier (e.g. "C", "d", "#,##0"), the same one that goes into RDL styles.</summary>
	public class Formatter
	{
		readonly string formatSpecifier;

		Formatter(string formatSpecifier)
		{
			this.formatSpecifier = formatSpecifier;
		}

		/// <summary>A formatter for the specifier, or null when there is none.</summary>
		public static Formatter GetFormatter(string format)
		{
			return String.IsNullOrEmpty(format) ? null : new Formatter(format);
		}

		public string FormatSpecifier
		{
			get { return formatSpecifier; }
		}

		public string Format(object value)
		{
			IFormattable formattable = value as IFormattable;
			return formattable != null ? formattable.ToString(formatSpecifier, null) : Convert.ToString(value);
		}
	}
}

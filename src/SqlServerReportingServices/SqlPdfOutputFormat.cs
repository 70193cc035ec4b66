/*
 * Describes PDF rendering options as named settings on the SqlOutputFormat base. When unset they
 * read as 300 DPI on each axis and a page range starting at page 1. Margins and page size are
 * strings that read as null when unset.
 */
using System;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	[Serializable]
	public class SqlPdfOutputFormat : SqlOutputFormat
	{
		public SqlPdfOutputFormat(string name) : base(name, "PDF")
		{
		}

		public int Columns
		{
			// Both column settings read as DontOverride when unset and pass it again as the third
			// argument of SetInt32.
			get { return GetInt32("Columns", DontOverride); }
			set { SetInt32("Columns", value, DontOverride); }
		}

		public int ColumnSpacing
		{
			get { return GetInt32("ColumnSpacing", DontOverride); }
			set { SetInt32("ColumnSpacing", value, DontOverride); }
		}

		public int DpiX
		{
			get { return GetInt32("DpiX", 300); }
			set { SetInt32("DpiX", value); }
		}

		public int DpiY
		{
			get { return GetInt32("DpiY", 300); }
			set { SetInt32("DpiY", value); }
		}

		public int EndPage
		{
			// With no EndPage set, the range ends at StartPage, so StartPage 5 alone gives pages 5
			// to 5.
			get { return GetInt32("EndPage", StartPage); }
			set { SetInt32("EndPage", value); }
		}

		public string MarginBottom
		{
			get { return GetString("MarginBottom", null); }
			set { SetString("MarginBottom", value); }
		}

		public string MarginLeft
		{
			get { return GetString("MarginLeft", null); }
			set { SetString("MarginLeft", value); }
		}

		public string MarginRight
		{
			get { return GetString("MarginRight", null); }
			set { SetString("MarginRight", value); }
		}

		public string MarginTop
		{
			get { return GetString("MarginTop", null); }
			set { SetString("MarginTop", value); }
		}

		public string PageHeight
		{
			get { return GetString("PageHeight", null); }
			set { SetString("PageHeight", value); }
		}

		public string PageWidth
		{
			get { return GetString("PageWidth", null); }
			set { SetString("PageWidth", value); }
		}

		public int StartPage
		{
			get { return GetInt32("StartPage", 1); }
			set { SetInt32("StartPage", value); }
		}
	}
}

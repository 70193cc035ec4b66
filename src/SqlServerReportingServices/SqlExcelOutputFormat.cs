/*
 * Describes Excel rendering options as named settings on the SqlOutputFormat base; formulas and
 * the document map are kept unless they are turned off.
 */
using System;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	[Serializable]
	public class SqlExcelOutputFormat : SqlOutputFormat
	{
		public SqlExcelOutputFormat(string name) : base(name, "EXCEL")
		{
		}

		public bool OmitDocumentMap
		{
			get { return GetBoolean("OmitDocumentMap", false); }
			set { SetBoolean("OmitDocumentMap", value); }
		}

		public bool OmitFormulas
		{
			get { return GetBoolean("OmitFormulas", false); }
			set { SetBoolean("OmitFormulas", value); }
		}

		public string RemoveSpace
		{
			// A measurement string, not a number, that reads as "0.125in" when unset.
			get { return GetString("RemoveSpace", "0.125in"); }
			set { SetString("RemoveSpace", value); }
		}
	}
}

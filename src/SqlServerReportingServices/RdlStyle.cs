/*
 * Wraps a Style element, exposing the format string and text alignment used by textboxes in table
 * and matrix cells.
 */
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlStyle : RdlElement
	{
		public RdlStyle(RdlReport report, XmlElement styleEl) : base(report, styleEl)
		{
		}
		
		//--------------------------------------------------------------------------
		public string Format
		{
			// RdlTableRow.AddCell writes a Formatter's FormatSpecifier here.
			get { return GetValue("sql:Format"); }
			set { SetValue("sql:Format", value); }
		}
		
		//--------------------------------------------------------------------------
		public RdlTextAlign TextAlign
		{
			// A missing TextAlign reads as General.
			get { return (RdlTextAlign)GetEnum("sql:TextAlign", RdlTextAlign.General); }
			set { SetEnum("sql:TextAlign", value); }
		}
	}
}

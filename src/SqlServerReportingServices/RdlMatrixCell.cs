/*
 * Wraps a matrix cell whose content is a Textbox under ReportItems. Name, value, tooltip,
 * hyperlink and style all address that Textbox, while ColSpan sits on the cell itself. The style
 * wrapper is resolved once in the constructor and returned by every Style read.
 */
using System;
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlMatrixCell : RdlElement
	{
		/// <summary>
		/// Resolved from the Textbox's Style path during construction; Style hands back this same
		/// object each time.
		/// </summary>
		private RdlStyle style;
		
		public RdlMatrixCell(RdlReport report, XmlElement cellEl) : base(report, cellEl)
        {
        	style = (RdlStyle)GetElement(typeof(RdlStyle), "sql:ReportItems/sql:Textbox/sql:Style");
        }
        
		//--------------------------------------------------------------------------
		public string Name
        {
        	// The name belongs to the Textbox, not the cell; RdlMatrixCellTemplate.Create
        	// overwrites it with a unique one.
        	get { return GetValue("sql:ReportItems/sql:Textbox/@Name"); }
        	set { SetValue("sql:ReportItems/sql:Textbox/@Name", value); }
        }
		
		//--------------------------------------------------------------------------
		public string Value
        {
        	get { return GetValue("sql:ReportItems/sql:Textbox/sql:Value"); }
        	set { SetValue("sql:ReportItems/sql:Textbox/sql:Value", value); }
        }
		
		//--------------------------------------------------------------------------
		public string ToolTip
        {
        	get { return GetValue("sql:ReportItems/sql:Textbox/sql:ToolTip"); }
        	set { SetValue("sql:ReportItems/sql:Textbox/sql:ToolTip", value); }
        }
		
		//--------------------------------------------------------------------------
		public RdlStyle Style
        {
        	get { return style; }
        }

		//--------------------------------------------------------------------------
		public int ColSpan
        {
        	// A cell with no ColSpan element reads as spanning one column.
        	get { return GetInt32("sql:ColSpan", 1); }
        	set { SetInt32("sql:ColSpan", value); }
        }
        
		//--------------------------------------------------------------------------
        public string HyperLink
        {
            // The hyperlink is stored under the Textbox's Action element.
            get { return GetValue("sql:ReportItems/sql:Textbox/sql:Action/sql:Hyperlink"); }
            set { SetValue("sql:ReportItems/sql:Textbox/sql:Action/sql:Hyperlink", value); }
        }
	}
}

/*
 * Wraps a table cell whose content is a Textbox under ReportItems. Name, value, tooltip, hyperlink
 * and style address that Textbox, while ColSpan sits on the cell and is widened by RdlTableRow for
 * spanning parent rows. The style wrapper is looked up once in the constructor.
 */
using System;
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlTableCell : RdlElement
	{
		/// <summary>
		/// Resolved once from the Textbox's Style path; AddCell writes a Formatter's specifier
		/// through it.
		/// </summary>
		private RdlStyle style;
		
		public RdlTableCell(RdlReport report, XmlElement cellEl) : base(report, cellEl)
        {
        	style = (RdlStyle)GetElement(typeof(RdlStyle), "sql:ReportItems/sql:Textbox/sql:Style");
        }
        
        //--------------------------------------------------------------------------
		public string Name
        {
        	// The name is on the Textbox, not the cell; RdlTableCellTemplate.Create sets it to a
        	// unique value.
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
        	// A cell without a ColSpan element reads as spanning one column, which matches a
        	// spanStart equal to spanEnd in RdlTableRow.
        	get { return GetInt32("sql:ColSpan", 1); }
        	set { SetInt32("sql:ColSpan", value); }
        }
        
		//--------------------------------------------------------------------------
        public string HyperLink
        {
            get { return GetValue("sql:ReportItems/sql:Textbox/sql:Action/sql:Hyperlink"); }
            // Stored under the Textbox's Action element. RdlTableRow.AddCell writes an expression
            // here rather than a fixed URL.
            set { SetValue("sql:ReportItems/sql:Textbox/sql:Action/sql:Hyperlink", value); }
        }
	}
}

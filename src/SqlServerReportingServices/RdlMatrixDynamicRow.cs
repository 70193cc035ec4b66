/*
 * Wraps a dynamic matrix row header, mirroring the dynamic column wrapper. Group expressions live
 * under Grouping, and the visible header content is a Textbox under ReportItems. ColSpan is on the
 * header itself, and the Textbox style is looked up once at construction.
 */
using System;
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlMatrixDynamicRow : RdlElement
	{
		/// <summary>
		/// Resolved once from the Textbox's Style path and handed out unchanged by Style.
		/// </summary>
		private RdlStyle style;
		
		public RdlMatrixDynamicRow(RdlReport report, XmlElement cellEl) : base(report, cellEl)
        {
        	style = (RdlStyle)GetElement(typeof(RdlStyle), "sql:ReportItems/sql:Textbox/sql:Style");
        }
        
        //--------------------------------------------------------------------------
		public void AddGrouping(string groupExpression)
        {
			// Appends after any existing GroupExpression. The row template removes the originals,
			// so a fresh clone starts from zero.
			AddElement("sql:Grouping/sql:GroupExpressions/sql:GroupExpression", groupExpression);
        }
		
        //--------------------------------------------------------------------------
		public string GroupingExpression
        {
        	// Uses the GroupExpression path without a position, unlike AddGrouping, which adds a
        	// new element on every call.
        	get { return GetValue("sql:Grouping/sql:GroupExpressions/sql:GroupExpression"); }
        	set { SetValue("sql:Grouping/sql:GroupExpressions/sql:GroupExpression", value); }
        }
		
		//--------------------------------------------------------------------------
		public string Value
        {
        	get { return GetValue("sql:ReportItems/sql:Textbox/sql:Value"); }
        	set { SetValue("sql:ReportItems/sql:Textbox/sql:Value", value); }
        }
		
		//--------------------------------------------------------------------------
		public string Name
        {
        	// The Textbox carries the name; RdlMatrixDynamicRowTemplate.Create assigns a unique
        	// one.
        	get { return GetValue("sql:ReportItems/sql:Textbox/@Name"); }
        	set { SetValue("sql:ReportItems/sql:Textbox/@Name", value); }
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
        	// A header with no ColSpan element reads as 1.
        	get { return GetInt32("sql:ColSpan", 1); }
        	set { SetInt32("sql:ColSpan", value); }
        }
        
		//--------------------------------------------------------------------------
        public string HyperLink
        {
            get { return GetValue("sql:ReportItems/sql:Textbox/sql:Action/sql:Hyperlink"); }
            set { SetValue("sql:ReportItems/sql:Textbox/sql:Action/sql:Hyperlink", value); }
        }
	}
}

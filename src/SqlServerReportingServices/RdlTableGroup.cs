/*
 * Wraps a TableGroup: a named Grouping with group expressions and sort keys, plus header and
 * footer row sections whose rows can repeat on each page. Every Add method appends a new element,
 * so expressions, sort keys and rows pile up in call order.
 */
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlTableGroup : RdlElement, IRdlSortableElement
	{		
		public RdlTableGroup(RdlReport report, XmlElement tableGroupEl) : base(report, tableGroupEl)
        {
        }
        
        //--------------------------------------------------------------------------
        public string Name
        {
            // The name is an attribute of the inner Grouping, not of the TableGroup element.
            get { return GetValue("sql:Grouping/@Name"); }
            set { SetValue("sql:Grouping/@Name", value); }
        }
        
        //--------------------------------------------------------------------------
        public void AddGrouping(string groupExpression)
        {
			// Each call adds another GroupExpression after any existing ones.
			AddElement("sql:Grouping/sql:GroupExpressions/sql:GroupExpression", groupExpression);
        }
        
		//--------------------------------------------------------------------------
		public RdlSortBy AddSortBy(string sortExpression, RdlSortDirection sortDirection)
		{
			// These sort keys sit directly under the group, unlike RdlTable.AddSortBy, which puts
			// them under Details.
			RdlSortBy sortBy = new RdlSortBy(Report, AddElement("sql:Sorting/sql:SortBy"));
			
			sortBy.Expression = sortExpression;
			sortBy.Direction = sortDirection;
			
			return sortBy;
		}
        //--------------------------------------------------------------------------
        public bool RepeatHeaderOnNewPage
        {
            // Both repeat flags read as false when their element is absent.
            get { return GetBoolean("sql:Header/sql:RepeatOnNewPage", false); }
            set { SetBoolean("sql:Header/sql:RepeatOnNewPage", value); }
        }

        //--------------------------------------------------------------------------
        public bool RepeatFooterOnNewPage
        {
            get { return GetBoolean("sql:Footer/sql:RepeatOnNewPage", false); }
            set { SetBoolean("sql:Footer/sql:RepeatOnNewPage", value); }
        }
        
        //--------------------------------------------------------------------------
        public RdlTableRow AddHeaderRow()
        {
            // Appends a new TableRow to the header section on each call, so header rows appear in
            // call order.
            return new RdlTableRow(Report, AddElement("sql:Header/sql:TableRows/sql:TableRow"));
        }
        
        //--------------------------------------------------------------------------
        public RdlTableRow AddFooterRow()
        {
            // Same as AddHeaderRow, but under the Footer section.
            return new RdlTableRow(Report, AddElement("sql:Footer/sql:TableRows/sql:TableRow"));
        }
   }
}

/*
 * Wraps a chart grouping element whose name, label, group expressions and sort keys all live under
 * its DynamicCategories child. AddGroupings and AddSortBy append, so repeated calls add up
 * expressions and sort keys in call order.
 */
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlChartDynamicGrouping : RdlElement, IRdlSortableElement
	{
		public RdlChartDynamicGrouping(RdlReport report, XmlElement el) : base(report, el)
        {
        }
        
        //--------------------------------------------------------------------------
        public string Name
        {
            // The name is an attribute of the inner Grouping element, not of the wrapped element
            // itself.
            get { return GetValue("sql:DynamicCategories/sql:Grouping/@Name"); }
            set { SetValue("sql:DynamicCategories/sql:Grouping/@Name", value); }
        }

        //--------------------------------------------------------------------------
        public string Label
        {
            get { return GetValue("sql:DynamicCategories/sql:Label"); }
            set { SetValue("sql:DynamicCategories/sql:Label", value); }
        }
        
        //--------------------------------------------------------------------------
        public void AddGroupings(params string[] groupings)
        {
        	// Each string becomes its own GroupExpression, in order; an empty array adds nothing.
        	foreach (string grouping in groupings)
				AddElement("sql:DynamicCategories/sql:Grouping/sql:GroupExpressions/sql:GroupExpression", grouping);
        }

		//--------------------------------------------------------------------------
		public RdlSortBy AddSortBy(string sortExpression, RdlSortDirection sortDirection)
		{
			// A new SortBy is appended after any existing ones, and its expression and direction
			// are written right after it is created.
			RdlSortBy sortBy = new RdlSortBy(Report, AddElement("sql:DynamicCategories/sql:Sorting/sql:SortBy"));
			
			sortBy.Expression = sortExpression;
			sortBy.Direction = sortDirection;
			
			return sortBy;
		}
	}
}

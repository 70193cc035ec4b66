/*
 * Wraps a table and hands out wrappers for its parts: rows and row templates found by XPath, its
 * first column as a column template, sort keys on the detail rows, and table groups.
 */
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlTable : RdlElement, IRdlSortableElement
	{		
		public RdlTable(RdlReport report, XmlElement tableEl) : base(report, tableEl)
        {
       }
        
        //--------------------------------------------------------------------------
		public RdlTableRow GetRow(string xpath)
        {
			// Wraps the row at the caller's XPath in place; unlike GetRowTemplate, this leaves the
			// row in the table.
			return (RdlTableRow)GetElement(typeof(RdlTableRow), xpath);
        }

        //--------------------------------------------------------------------------
		public RdlTableRowTemplate GetRowTemplate(string xpath)
        {
			// Turns the matched row into a template, which detaches it from the table. A second
			// call with the same path will not find that detached row.
			return (RdlTableRowTemplate)GetTemplate(typeof(RdlTableRowTemplate), xpath);
        }

        //--------------------------------------------------------------------------
		public RdlTableColumnTemplate GetColumnTemplate()
        {
			// Only the first TableColumn becomes the template and is detached, so the table keeps
			// its other columns. Clones are appended after them.
			return (RdlTableColumnTemplate)GetTemplate(typeof(RdlTableColumnTemplate), "sql:TableColumns/sql:TableColumn[1]");
        }
        
        //--------------------------------------------------------------------------
		public RdlSortBy AddSortBy(string sortExpression, RdlSortDirection sortDirection)
		{
			// Sort keys go under Details, so they apply to the detail rows; each call appends
			// another SortBy.
			RdlSortBy sortBy = new RdlSortBy(Report, AddElement("sql:Details/sql:Sorting/sql:SortBy"));
			
			sortBy.Expression = sortExpression;
			sortBy.Direction = sortDirection;
			
			return sortBy;
		}

        //--------------------------------------------------------------------------
		public RdlTableGroup AddGrouping()
		{
			// Appends a new TableGroup on each call; the caller fills in its grouping, sorting and
			// header or footer rows.
			return new RdlTableGroup(Report, AddElement("sql:TableGroups/sql:TableGroup"));
		}
   }
}

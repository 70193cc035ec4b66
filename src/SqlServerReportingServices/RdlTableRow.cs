/*
 * Wraps a table row and adds cells cloned from the row's first cell, which is detached as a
 * template when the row is wrapped. A row can be linked to a SpanningParent row; adding a cell
 * widens the latest cell of each ancestor to reach the rightmost column used below it. spanStart
 * and spanEnd hold the column range of this row's most recently added cell.
 */
using System;
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlTableRow : RdlElement
	{
		/// <summary>
		/// The most recently added cell. Descendant rows widen its ColSpan through the spanning
		/// loop in AddCell.
		/// </summary>
		private RdlTableCell cell;
		private RdlTableCellTemplate cellTemplate;
		/// <summary>
		/// The next row up in the spanning chain; null ends the chain.
		/// </summary>
		private RdlTableRow spanningParent;
		private int spanStart = -1;
		/// <summary>
		/// Column index range of the latest cell; both values are -1 before any cell is added.
		/// </summary>
		private int spanEnd = -1;
		
		public RdlTableRow(RdlReport report, XmlElement rowEl) : base(report, rowEl)
        {
        	// The first TableCell is detached and reused as the prototype for every AddCell, so
        	// the row starts empty of cells.
        	cellTemplate = (RdlTableCellTemplate)GetTemplate(typeof(RdlTableCellTemplate), "sql:TableCells/sql:TableCell[1]");
        }
        
        //--------------------------------------------------------------------------
		public string Hidden
        {
        	get { return GetValue("sql:Visibility/sql:Hidden"); }
        	set { SetValue("sql:Visibility/sql:Hidden", value); }
        }

		//--------------------------------------------------------------------------
		public RdlTableRow SpanningParent
		{
			get { return spanningParent; }
			set { spanningParent = value; }
		}
		
		//--------------------------------------------------------------------------
		public RdlTableCell AddCell(string cellValue, Formatter cellFormat, string cellHyperLink, string linkExpression)
        {
        	// Cells take consecutive columns. Since spanEnd starts at -1, the first call sets both
        	// bounds to 0, the next to 1, and so on.
        	spanStart = spanEnd + 1;
			spanEnd = spanStart;
			
			cell = cellTemplate.Create();
			
			// A null value or format leaves whatever the template cell carried.
			if (cellValue != null)
				cell.Value = cellValue;
			if (cellFormat != null)
				cell.Style.Format = cellFormat.FormatSpecifier;
			// The link becomes a report expression that formats the result of Format.Url with
			// linkExpression as its argument. For example, cellHyperLink page?id={0} and
			// linkExpression Fields!Id.Value give =String.Format("<Format.Url result>",
			// Fields!Id.Value).
			if (!DataConverter.IsNull(cellHyperLink))
			{
				cell.HyperLink = String.Format(@"=String.Format(""{0}"", {1})",
					Format.Url(cellHyperLink),
					linkExpression);
			}
						
			//	update the span length of all the parent cells.
			for (RdlTableRow p = spanningParent; p != null; p = p.spanningParent) {
				// Example: a parent whose last cell covers column 0 (start 0, end 0) and a child
				// that adds cells at columns 0, 1 and 2. After the third cell, the parent's end
				// becomes 2 and its cell's ColSpan becomes 2 - 0 + 1 = 3.
				if (this.spanEnd > p.spanEnd) {
					p.spanEnd = this.spanEnd;
					p.cell.ColSpan = p.spanEnd - p.spanStart + 1;
				}
			}
			
			return cell;
        }

        //--------------------------------------------------------------------------
		public RdlTableCell AddCell()
		{
			// Adds a cell that keeps the template's value, format and link.
			return AddCell(null, null, null, null);
		}
		
        //--------------------------------------------------------------------------
		public RdlTableCell AddCell(string cellValue)
		{
			return AddCell(cellValue, null, null, null);
		}
		
        //--------------------------------------------------------------------------
		public RdlTableCell AddCell(string cellValue, Formatter cellFormat)
		{
			return AddCell(cellValue, cellFormat, null, null);
		}
	}
}

/*
 * Fills one row of an RDL matrix with cells from the template at its first MatrixCell, and keeps
 * the column spans of nested rows in step. A row can name a spanning parent. Whenever this row's
 * cells reach past that parent's current cell, the parent cell's ColSpan grows to cover them, and
 * the same check repeats up the whole chain of parents.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Xml;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.SqlServerReportingServices;
using OBSAVEL.Web.UI;


namespace OBSAVEL.Reporting.SqlServerReportingServices
{
    public class RdlMatrixRow : RdlElement
    {
        private RdlMatrixCell cell;
        private RdlMatrixCellTemplate cellTemplate;
        /// <summary>
        /// This is the row whose latest cell widens to cover this row's cells. The parent needs a
        /// cell before the child adds one, because the span loop writes to the parent's latest
        /// cell.
        /// </summary>
        private RdlMatrixRow spanningParent;
        private int spanStart = -1;
        private int spanEnd = -1;

        public RdlMatrixRow(RdlReport report, XmlElement rowEl) : base(report, rowEl)
        {
            cellTemplate = (RdlMatrixCellTemplate)GetTemplate(typeof(RdlMatrixCellTemplate), "sql:MatrixCells/sql:MatrixCell[1]");
        }

        public string Hidden
        {
            get { return GetValue("sql:Visibility/sql:Hidden"); }
            set { SetValue("sql:Visibility/sql:Hidden", value); }
        }

        public RdlMatrixRow SpanningParent
        {
            get { return spanningParent; }
            set { spanningParent = value; }
        }

        public RdlMatrixCell AddCell(string cellValue, Formatter cellFormat, string cellHyperLink, string linkExpression)
        {
            spanStart = spanEnd + 1;
            spanEnd = spanStart;

            cell = cellTemplate.Create();
    
            if (cellValue != null) cell.Value = cellValue;
            if (cellFormat != null) cell.Style.Format = cellFormat.FormatSpecifier;
        
            if (!DataConverter.IsNull(cellHyperLink))
            {
                cell.HyperLink = string.Format("=String.Format(\"{0}\", {1})", Format.Url(cellHyperLink), linkExpression);
            }
        
            // Example: the parent adds one cell (0 to 0), then the child adds three. The child's
            // second cell has spanEnd 1, so the parent's spanEnd becomes 1 and its cell's ColSpan
            // becomes 2; the third makes it 3. The parent's next cell then starts at 3.
            for (RdlMatrixRow row = spanningParent; row != null; row = row.spanningParent)
            {
                if (spanEnd > row.spanEnd)
                {
                    row.spanEnd = spanEnd;
                    row.cell.ColSpan = row.spanEnd - row.spanStart + 1;
                }
            }
        
            return cell;        
        }

        public RdlMatrixCell AddCell()
        {
            return AddCell(null, null, null, null);
        }

        public RdlMatrixCell AddCell(string cellValue)
        {
            return AddCell(cellValue, null, null, null);
        }

        public RdlMatrixCell AddCell(string cellValue, Formatter cellFormat)
        {
            return AddCell(cellValue, cellFormat, null, null);
        }
    }
}

/*
 * Wraps a matrix element of an RDL report and hands out its parts. Column and row groupings are
 * created from templates requested for the first grouping of each kind. Corner and matrix row
 * wrappers are looked up by an XPath the caller supplies. Both grouping templates are fetched once
 * in the constructor, so later Add calls only create new groupings from them.
 */
using System.IO;
using System.Web.UI;
using System.Xml;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.SqlServerReportingServices;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
    public class RdlMatrix : RdlElement
    {
        /// <summary>
        /// These hold only the grouping from the latest Add call, and each call replaces the
        /// previous reference.
        /// </summary>
        private RdlMatrixColumnGrouping columnGrouping;
        private RdlMatrixRowGrouping rowGrouping;
        private RdlMatrixColumnGroupingTemplate columnGroupingTemplate;
        private RdlMatrixRowGroupingTemplate rowGroupingTemplate;

        public RdlMatrix(RdlReport report, XmlElement matrixEl) : base(report, matrixEl)
        {
            columnGroupingTemplate = (RdlMatrixColumnGroupingTemplate)GetTemplate(typeof(RdlMatrixColumnGroupingTemplate), "sql:ColumnGroupings/sql:ColumnGrouping[1]");
            rowGroupingTemplate = (RdlMatrixRowGroupingTemplate)GetTemplate(typeof(RdlMatrixRowGroupingTemplate), "sql:RowGroupings/sql:RowGrouping[1]");
        }

        public RdlMatrixColumnGrouping AddColumnGrouping()
        {
            columnGrouping = columnGroupingTemplate.Create();
            return columnGrouping;
        }

        public RdlMatrixRowGrouping AddRowGrouping()
        {
            rowGrouping = rowGroupingTemplate.Create();
            return rowGrouping;
        }

        public RdlMatrixCorner GetCorner(string xpath)
        {
            return (RdlMatrixCorner)GetElement(typeof(RdlMatrixCorner), xpath);
        }

        public RdlMatrixRow GetMatrixRow(string xpath)
        {
            return (RdlMatrixRow)GetElement(typeof(RdlMatrixRow), xpath);
        }

    }
}

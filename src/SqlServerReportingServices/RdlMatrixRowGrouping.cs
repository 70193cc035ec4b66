/*
 * Builds the row groupings of an RDL matrix. Each grouping adds dynamic rows from the template at
 * its first DynamicRows entry and sets a grouping, value, format and optional hyperlink expression
 * on each. Unlike the column side, the group expression goes through AddGrouping rather than a
 * property. The shorter AddDynamicRow overloads pass null for the parts they omit, and a null
 * skips that setter.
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
    public class RdlMatrixRowGrouping : RdlElement
    {
        private RdlMatrixDynamicRow dynamicRow;
        private RdlMatrixDynamicRowTemplate dynamicRowTemplate;
        /// <summary>
        /// This is the index range of the latest dynamic row, advanced by one per AddDynamicRow
        /// call from -1, so the first row spans 0 to 0.
        /// </summary>
        private int spanStart = -1;
        private int spanEnd = -1;
    
        public RdlMatrixRowGrouping(RdlReport report, XmlElement RowGroupingEl) : base(report, RowGroupingEl)
        {
            dynamicRowTemplate = (RdlMatrixDynamicRowTemplate)GetTemplate(typeof(RdlMatrixDynamicRowTemplate), "sql:DynamicRows[1]");
        }

        public string Hidden
        {
            get { return GetValue("sql:Visibility/sql:Hidden"); }
            set { SetValue("sql:Visibility/sql:Hidden", value); }
        }

        public RdlMatrixDynamicRow AddDynamicRow(string dynamicRowValue, Formatter dynamicRowFormat, string dynamicRowHyperLink, string linkExpression, string groupExpression)
        {
            spanStart = spanEnd + 1;
            spanEnd = spanStart;
        
            dynamicRow = dynamicRowTemplate.Create();
        
            if (groupExpression != null) dynamicRow.AddGrouping(groupExpression);
            if (dynamicRowValue != null) dynamicRow.Value = dynamicRowValue;
            if (dynamicRowFormat != null) dynamicRow.Style.Format = dynamicRowFormat.FormatSpecifier;
        
            // Builds an RDL expression of the form =String.Format("url", linkExpression), where
            // url is the hyperlink after Format.Url, so the link is filled from each row's data
            // when the report runs.
            if (!DataConverter.IsNull(dynamicRowHyperLink))
            {
                dynamicRow.HyperLink = string.Format("=String.Format(\"{0}\", {1})", Format.Url(dynamicRowHyperLink), linkExpression);
            }
        
            return dynamicRow;        
        }

        public RdlMatrixDynamicRow AddDynamicRow(string groupExpression)
        {
            return AddDynamicRow(null, null, null, null, groupExpression);
        }

        public RdlMatrixDynamicRow AddDynamicRow(string cellValue, string groupExpression)
        {
            return AddDynamicRow(cellValue, null, null, null, groupExpression);
        }

        public RdlMatrixDynamicRow AddDynamicRow(string cellValue, Formatter cellFormat, string groupExpression)
        {
            return AddDynamicRow(cellValue, cellFormat, null, null, groupExpression);
        }
   }
}

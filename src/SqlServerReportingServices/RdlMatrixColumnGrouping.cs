/*
 * Builds the column groupings of an RDL matrix. The template wrapper creates a new grouping
 * element, and each grouping then adds dynamic columns from the template at its first
 * DynamicColumns entry, setting a group expression, value, format and optional hyperlink
 * expression on each. The shorter AddDynamicColumn overloads forward to the five-argument one with
 * nulls for what they omit. A null argument skips the matching setter, so that part of the new
 * column keeps what the template gave it.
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
    public class RdlMatrixColumnGroupingTemplate : RdlElementTemplate
    {
        public RdlMatrixColumnGroupingTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
        {
        }
    
        /// <summary>
        /// Wraps a new element made by CreateElement in a grouping tied to the same report.
        /// </summary>
        public RdlMatrixColumnGrouping Create()
        {
            return new RdlMatrixColumnGrouping(Report, CreateElement());
        }
    }

    public class RdlMatrixColumnGrouping : RdlElement
    {
        private RdlMatrixDynamicColumn dynamicColumn;
        private RdlMatrixDynamicColumnTemplate dynamicColumnTemplate;
        /// <summary>
        /// Track the index range of the latest dynamic column; starting both at -1 makes the first
        /// column span 0 to 0 and the next 1 to 1.
        /// </summary>
        private int spanStart = -1;
        private int spanEnd = -1;
    
        public RdlMatrixColumnGrouping(RdlReport report, XmlElement ColumnGroupingEl) : base(report, ColumnGroupingEl)
        {
            dynamicColumnTemplate = (RdlMatrixDynamicColumnTemplate)GetTemplate(typeof(RdlMatrixDynamicColumnTemplate), "sql:DynamicColumns[1]");
        }
    
        public string Hidden
        {
            get { return GetValue("sql:Visibility/sql:Hidden"); }
            set { SetValue("sql:Visibility/sql:Hidden", value); }
        }        
    
        public RdlMatrixDynamicColumn AddDynamicColumn(string dynamicColumnValue, Formatter dynamicColumnFormat, string dynamicColumnHyperLink, string linkExpression, string groupExpression)
        {
            spanStart = spanEnd + 1;
            spanEnd = spanStart;
        
            dynamicColumn = dynamicColumnTemplate.Create();
            
            if (groupExpression != null) dynamicColumn.GroupingExpression = groupExpression;
            if (dynamicColumnValue != null) dynamicColumn.Value = dynamicColumnValue;
            if (dynamicColumnFormat != null) dynamicColumn.Style.Format = dynamicColumnFormat.FormatSpecifier;
        
            // The hyperlink becomes an RDL expression that passes linkExpression to String.Format
            // along with the Format.Url result. For example, link "page.aspx?id={0}" with
            // "Fields!Id.Value" gives =String.Format("…", Fields!Id.Value).
            if (!DataConverter.IsNull(dynamicColumnHyperLink))
            {
                dynamicColumn.HyperLink = string.Format("=String.Format(\"{0}\", {1})", Format.Url(dynamicColumnHyperLink), linkExpression);
            }
        
            return dynamicColumn;
        }


        public RdlMatrixDynamicColumn AddDynamicColumn(string groupExpression)
        {
            return AddDynamicColumn(null, null, null, null, groupExpression);
        }

        public RdlMatrixDynamicColumn AddDynamicColumn(string cellValue, string groupExpression)
        {
            return AddDynamicColumn(cellValue, null, null, null, groupExpression);
        }

        public RdlMatrixDynamicColumn AddDynamicColumn(string cellValue, Formatter cellFormat, string groupExpression)
        {
            return AddDynamicColumn(cellValue, cellFormat, null, null, groupExpression);
        }
    }



}

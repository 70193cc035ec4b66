/*
 * Turns a report design into a tabular RDL document based on a template. BuildReport builds the
 * query first and records its SQL on the report. It then fills the template's first body table,
 * sets the report width, points the first data source at the report's data source, adds a data set
 * named data from the query and adds parameters. Each table-filling step is virtual: alternating
 * rows, one column and one cell per selected column in the header, detail, alternate detail and
 * footer rows, then sorting. Cell expressions name fields through the query's column aliases, so
 * the table and the data set must share one query.
 */
using System;
using System.Globalization;
using System.IO;
using System.Web.UI.WebControls;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// Provides a report builder that creates tabular reports using an RDL template that
	/// can be customized by the user.
	/// </summary>
	public class TabularReportBuilder : SqlReportBuilder
	{
        /// <summary>
        /// Shared shape of the header, detail and footer cell builders, so one loop in BuildCells
        /// can apply any of them.
        /// </summary>
        public delegate void CellBuilder(RdlTableCell cell, ReportColumn column, QueryBuilder query);

        protected override string BuildReport(Report report)
        {
            RdlReport rdl = new RdlReport(GetTemplate(report));
            
            // The query comes before the table because every cell and sort expression is built
            // from its aliases.
            QueryBuilder query = BuildQuery(report);

            report.Query = query.ToSql();

            RdlTable table = (RdlTable)rdl.GetElement(typeof(RdlTable), "sql:Body/sql:ReportItems/sql:Table[1]");

            BuildTable(table, report, query);
            FormatReport(rdl, report);

            RdlDataSource dataSource = rdl.GetDataSource(0);
            dataSource.Name = report.Format.Datasource;
            dataSource.DataSourceReference = report.Format.Datasource;
            
            RdlDataSetTemplate dataSetTemplate = (RdlDataSetTemplate)rdl.GetTemplate(typeof(RdlDataSetTemplate), "sql:DataSets/sql:DataSet[1]");
            RdlDataSet dataSet = dataSetTemplate.Create(dataSource, query);
            dataSet.Name = "data";
            
            rdl.AddParameters(report.ParameterColumns, query, dataSource);
            
            return rdl.ToRdl();
        }
        
        protected virtual QueryBuilder BuildQuery(Report report)
        {
            // Group and order columns are also added as display columns so their fields exist for
            // the expressions that use them. Link columns are added only for selected columns with
            // a link format, matching the detail cells that ask for a link alias.
            QueryBuilder query = QueryBuilderFactory.CreateQueryBuilder(report);

            query.AddDisplayColumns(report.SelectColumns);
            query.AddDisplayColumns(report.GroupColumns);
            query.AddDisplayColumns(report.OrderColumns);
            query.AddFilterColumns(report.FilterColumns);
            query.AddParameterColumns(report.ParameterColumns);
            query.AddOrderColumns(report.OrderColumns);
            
            foreach (ReportColumn column in report.SelectColumns)
            {
                if (!DataConverter.IsNull(column.Column.LinkFormat)) query.AddLinkColumn(column);
            }
            
            return query;
        }
        
        protected virtual void FormatReport(RdlReport rdl, Report report)
        {
            // The report width is the sum of column widths in inches; for example, 1.5, 2 and 0.75
            // give 4.25in. The invariant culture keeps the decimal separator a period for both
            // ToString and Parse.
            rdl.Width = Unit.Parse(CalculateTableWidth(report, GetTableColumns(report)).ToString(CultureInfo.InvariantCulture) + "in", CultureInfo.InvariantCulture);
        }

        protected virtual void BuildTable(RdlTable table, Report report, QueryBuilder query)
        {
            BuildRows(table);
            
            ReportColumnList columns = GetTableColumns(report);
            BuildColumns(table, columns);
            BuildCells(table, columns, query);
            BuildSorting(table, report.OrderColumns, query);
        }
        
        /// <summary>
        /// The header and footer use the first row of their sections, and the details use the first
        /// and second rows; override these methods for a template laid out another way.
        /// </summary>
        protected virtual RdlTableRow GetHeaderRow(RdlTable table)
        { return table.GetRow("sql:Header/sql:TableRows/sql:TableRow[1]"); }
        
        protected virtual RdlTableRow GetItemRow(RdlTable table)
        { return table.GetRow("sql:Details/sql:TableRows/sql:TableRow[1]"); }
        
        protected virtual RdlTableRow GetAltItemRow(RdlTable table)
        { return table.GetRow("sql:Details/sql:TableRows/sql:TableRow[2]"); }
        
        protected virtual RdlTableRow GetFooterRow(RdlTable table)
        { return table.GetRow("sql:Footer/sql:TableRows/sql:TableRow[1]"); }

        protected virtual void BuildRows(RdlTable table)
        {
            RdlTableRow altItemRow = GetAltItemRow(table);
            // With a second details row the two rows alternate. On odd row numbers the first row
            // is hidden and the second is shown, and on even numbers the reverse, so row 1 uses
            // the alternate row.
            if (altItemRow != null)
            {
                RdlTableRow itemRow = GetItemRow(table);
                itemRow.Hidden = "=RowNumber(Nothing) Mod 2 = 1";
                altItemRow.Hidden = "=RowNumber(Nothing) Mod 2 = 0";
            }
        }

        protected virtual ReportColumnList GetTableColumns(Report report)
        { return report.SelectColumns; }

        protected virtual void BuildCells(RdlTable table, ReportColumnList columns, QueryBuilder query)
        {
            BuildCells(GetHeaderRow(table), new CellBuilder(BuildHeaderCell), columns, query);
            BuildCells(GetItemRow(table), new CellBuilder(BuildDetailCell), columns, query);
            BuildCells(GetAltItemRow(table), new CellBuilder(BuildDetailCell), columns, query);
            BuildCells(GetFooterRow(table), new CellBuilder(BuildFooterCell), columns, query);
        }
        
        protected void BuildCells(RdlTableRow row, CellBuilder builder, ReportColumnList columns, QueryBuilder query)
        {
            // A null row is skipped; otherwise one cell is added per column, in column order, so
            // the cells line up with the columns added by BuildColumns.
            if (row == null) return;
            foreach (ReportColumn column in columns)
            {
                RdlTableCell cell = row.AddCell();
                builder(cell, column, query);
            }
        }
        
        protected virtual void BuildHeaderCell(RdlTableCell cell, ReportColumn column, QueryBuilder query)
        {
            cell.Value = GetHeaderCellValue(column, query);
            FormatHeaderCell(cell, column, query);
        }

        protected virtual void FormatHeaderCell(RdlTableCell cell, ReportColumn column, QueryBuilder query)
        {
        }
        
        protected virtual string GetHeaderCellValue(ReportColumn column, QueryBuilder query)
        {
            return column.Label;
        }

        protected virtual void BuildDetailCell(RdlTableCell cell, ReportColumn column, QueryBuilder query)
        {
            cell.Value = GetDetailCellValue(column, query);
            FormatDetailCell(cell, column, query);
        }
        
        protected virtual void FormatDetailCell(RdlTableCell cell, ReportColumn column, QueryBuilder query)
        {
            // Numeric columns are right-aligned. With a link format, the cell links through
            // String.Format over the link column's field, e.g. =String.Format("...",
            // Fields!Link1.Value).
            if (column.Column.DataType.Formatter != null) cell.Style.Format = column.Column.DataType.Formatter.FormatSpecifier;
            if (column.Column.DataType.IsNumeric) cell.Style.TextAlign = RdlTextAlign.Right;
            if (!DataConverter.IsNull(column.Column.LinkFormat))
            {
                cell.HyperLink = "=String.Format(\"" + Format.Url(column.Column.LinkFormat) + "\", Fields!" + query.GetLinkColumnAlias(column) + ".Value)";
            }
        }
        
        protected virtual string GetDetailCellValue(ReportColumn column, QueryBuilder query)
        {
            // For example, an alias of Name gives =Fields!Name.Value.
            return "=Fields!" + query.GetDisplayColumnAlias(column) + ".Value";
        }

        protected virtual void BuildFooterCell(RdlTableCell cell, ReportColumn column, QueryBuilder query)
        {
            cell.Value = GetFooterCellValue(column, query);
            FormatFooterCell(cell, column, query);
        }
        
        protected virtual void FormatFooterCell(RdlTableCell cell, ReportColumn column, QueryBuilder query)
        {
            if (column.Column.DataType.IsNumeric) cell.Style.TextAlign = RdlTextAlign.Right;
        }

        protected virtual string GetFooterCellValue(ReportColumn column, QueryBuilder query)
        {
            ReportSelectColumn selectColumn = column as ReportSelectColumn;
            // Only select columns with a summary function get a footer; every other column gets an
            // empty value.
            if (selectColumn == null || selectColumn.SummaryFunction == null) return "";

            string formatExpression = "";
            if (selectColumn.Column.DataType.Formatter != null && !DataConverter.IsNull(selectColumn.Column.DataType.Formatter.FormatSpecifier))
                formatExpression = ":" + selectColumn.Column.DataType.Formatter.FormatSpecifier;

            // FunctionExpression takes the field expression as {0}. With Sum, Sum({0}), alias
            // Amount and format C, this gives ="Sum: " + String.Format("{0:C}",
            // Sum(Fields!Amount.Value)).
            return "=\"" + selectColumn.SummaryFunction.Name + ": \" + String.Format(\"{0" + formatExpression + "}\", " + string.Format(selectColumn.SummaryFunction.FunctionExpression, "Fields!" + query.GetDisplayColumnAlias(column) + ".Value") + ")";
        }

        protected virtual void BuildColumns(RdlTable table, ReportColumnList columns)
        {
            RdlTableColumnTemplate columnTemplate = table.GetColumnTemplate();
            
            foreach (ReportColumn column in columns)
            {
                // Each report column gets a new table column from the template, in the same order
                // as the cells.
                RdlTableColumn tableColumn = columnTemplate.Create();
                FormatColumn(tableColumn, column);
            }
        }
        
        protected virtual void FormatColumn(RdlTableColumn tableColumn, ReportColumn reportColumn)
        {
            tableColumn.Width = Unit.Parse(reportColumn.Column.Width.ToString(CultureInfo.InvariantCulture) + "in", CultureInfo.InvariantCulture);
        }
        
        protected virtual decimal CalculateTableWidth(Report report, ReportColumnList columns)
        {
        	decimal width = 0;
        	
        	// Sums the raw Width values, which FormatReport treats as inches.
        	foreach (ReportColumn column in columns) width += column.Column.Width;
        	
        	return width;
        }
	}
}

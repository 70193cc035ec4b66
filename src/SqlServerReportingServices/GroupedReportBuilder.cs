/*
 * Turns a tabular report into one grouped by the report's group columns. Before the base builder
 * runs, it fills the group header's first row with one cell spanning all table columns, whose
 * expression labels the current group values. It also adds one grouping and one sort expression
 * per group column. The row getters point the base builder at the group header, detail and group
 * footer rows.
 */
using System;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Text;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class GroupedReportBuilder : TabularReportBuilder
	{
		protected override void BuildTable(RdlTable table, Report report, QueryBuilder query)
		{
			RdlTableRow groupingRow = table.GetRow("sql:TableGroups/sql:TableGroup/sql:Header/sql:TableRows/sql:TableRow[1]");
			RdlTableCell groupingCell = groupingRow.AddCell();
			groupingCell.ColSpan = GetTableColumns(report).Count;
			ListBuilder labelFormat = new ListBuilder("\"", ", ", "\"");
			ListBuilder valueFormat = new ListBuilder(", ");
			RdlTableGroup grouping = (RdlTableGroup)table.GetElement(typeof(RdlTableGroup), "sql:TableGroups/sql:TableGroup[1]");
			foreach (ReportGroupColumn group in report.GroupColumns)
			{
				string format = (group.Column.DataType.Formatter != null && !OBSAVEL.ComponentModel.DataConverter.IsNull(group.Column.DataType.Formatter.FormatSpecifier)) 
					? ":" + group.Column.DataType.Formatter.FormatSpecifier
					: "";
				// Placeholders are numbered by the items already added, so a first group labelled
				// Year with specifier yyyy gives "Year: {0:yyyy}".
				labelFormat.AppendItem(group.Label + ": {" + labelFormat.ItemCount + format + "}");
				valueFormat.AppendItem("Fields!" + query.GetDisplayColumnAlias(group) + ".Value");
				grouping.AddGrouping("=Fields!" + query.GetDisplayColumnAlias(group) + ".Value");
				grouping.AddSortBy("=Fields!" + query.GetDisplayColumnAlias(group) + ".Value", group.IsAscending ? RdlSortDirection.Ascending : RdlSortDirection.Descending);
			}
			// Uses the label list as the format string and the field list as its arguments in a
			// single expression.
			groupingCell.Value = string.Format("=String.Format({0}, {1})", labelFormat, valueFormat);
			base.BuildTable(table, report, query);						
		}
		protected override RdlTableRow GetHeaderRow(RdlTable table)
		{
			return table.GetRow("sql:TableGroups/sql:TableGroup/sql:Header/sql:TableRows/sql:TableRow[2]");
		}
		protected override RdlTableRow GetItemRow(RdlTable table)
		{
			return table.GetRow("sql:Details/sql:TableRows/sql:TableRow[1]");
		}
		protected override RdlTableRow GetAltItemRow(RdlTable table)
		{
			return table.GetRow("sql:Details/sql:TableRows/sql:TableRow[2]");
		}
		protected override RdlTableRow GetFooterRow(RdlTable table)
		{
			return table.GetRow("sql:TableGroups/sql:TableGroup/sql:Footer/sql:TableRows/sql:TableRow[1]");
		}			
	}

}

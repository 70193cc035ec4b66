/*
 * Builds RDL through RdlReport and its element wrappers on small hand-written reports, writes it
 * out with ToRdl and reads the result back through Rdl. The tests add cells, columns, fields and
 * groupings to template elements and check that the output holds exactly what was added. They also
 * check that names and group values land on the elements already in the template.
 */
using System.Linq;
using System.Web.UI.WebControls;
using System.Xml;
using OBSAVEL.Reporting.SqlServerReportingServices;
using Xunit;

namespace OBSAVEL.Reporting.Tests.SqlServerReportingServices
{
	public class RdlTableTests
	{
		/// <summary>
		/// One model of each part the test copies: a table column, a header cell, a detail cell,
		/// and a data set with empty Fields.
		/// </summary>
		const string Template =
			"<Report xmlns='http://schemas.microsoft.com/sqlserver/reporting/2003/10/reportdefinition'>" +
			"<DataSets><DataSet Name='data'><Query><DataSourceName>ds</DataSourceName><CommandText/></Query><Fields/></DataSet></DataSets>" +
			"<Body><ReportItems><Table Name='table1'>" +
			"<TableColumns><TableColumn><Width>1in</Width></TableColumn></TableColumns>" +
			"<Header><TableRows><TableRow><TableCells><TableCell><ReportItems><Textbox Name='h'><Value/><Style/></Textbox></ReportItems></TableCell></TableCells></TableRow></TableRows></Header>" +
			"<Details><TableRows><TableRow><TableCells><TableCell><ReportItems><Textbox Name='d'><Value/><Style/></Textbox></ReportItems></TableCell></TableCells></TableRow></TableRows></Details>" +
			"</Table></ReportItems></Body><Width>1in</Width></Report>";

		[Fact]
		public void TableGetsHeaderAndDetailCellsColumnWidthsAndDataSetFields()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Template);
			RdlReport rdl = new RdlReport(doc);
			// GetElement takes an XPath relative to the Report element, with the same "sql"
			// prefix.
			RdlTable table = (RdlTable)rdl.GetElement(typeof(RdlTable), "sql:Body/sql:ReportItems/sql:Table[1]");
			RdlTableRow header = table.GetRow("sql:Header/sql:TableRows/sql:TableRow[1]");
			RdlTableRow detail = table.GetRow("sql:Details/sql:TableRows/sql:TableRow[1]");
			// The output shows only the added columns, with no leftover 1in column from the
			// template.
			RdlTableColumnTemplate columnTemplate = table.GetColumnTemplate();
			RdlDataSet dataSet = (RdlDataSet)rdl.GetElement(typeof(RdlDataSet), "sql:DataSets/sql:DataSet[1]");

			foreach (string[] column in new[] { new[] { "Customer", "2" }, new[] { "Amount", "1.5" } })
			{
				// Unit.Parse("2in") comes back as "2in" in the output.
				columnTemplate.Create().Width = Unit.Parse(column[1] + "in");
				header.AddCell().Value = column[0];
				RdlTableCell cell = detail.AddCell();
				cell.Value = "=Fields!" + column[0] + ".Value";
				cell.Style.TextAlign = RdlTextAlign.Right;
				// One data set field per column, in the order added.
				dataSet.AddField(column[0]);
			}

			Rdl result = new Rdl(rdl.ToRdl());
			Assert.Equal(new[] { "Customer", "Amount" }, result.Values("//sql:Table/sql:Header//sql:Textbox/sql:Value"));
			Assert.Equal(new[] { "=Fields!Customer.Value", "=Fields!Amount.Value" }, result.Values("//sql:Table/sql:Details//sql:Textbox/sql:Value"));
			// Only the detail cells were aligned Right. The header cells were given values only.
			Assert.Equal(new[] { "Right", "Right" }, result.Values("//sql:Table/sql:Details//sql:Textbox/sql:Style/sql:TextAlign"));
			Assert.Equal(new[] { "2in", "1.5in" }, result.Values("//sql:Table/sql:TableColumns/sql:TableColumn/sql:Width"));
			Assert.Equal(new[] { "Customer", "Amount" }, result.Values("//sql:DataSet/sql:Fields/sql:Field/sql:DataField"));
		}

		[Fact]
		public void GroupingsComeFromTheirOwnTemplates()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(
				"<Report xmlns='http://schemas.microsoft.com/sqlserver/reporting/2003/10/reportdefinition'><Body><ReportItems><Chart Name='chart1'>" +
				"<CategoryGroupings><CategoryGrouping><DynamicCategories><Grouping><GroupExpressions/></Grouping><Label/></DynamicCategories></CategoryGrouping></CategoryGroupings>" +
				"<SeriesGroupings><SeriesGrouping><DynamicSeries><Grouping><GroupExpressions/></Grouping><Label/></DynamicSeries></SeriesGrouping></SeriesGroupings>" +
				"</Chart><Matrix Name='matrix1'><RowGroupings><RowGrouping><DynamicRows><Grouping><GroupExpressions/></Grouping>" +
				"<ReportItems><Textbox Name='r'><Value>=Fields!Region.Value</Value><Style/></Textbox></ReportItems></DynamicRows></RowGrouping></RowGroupings>" +
				"</Matrix></ReportItems></Body><Width>1in</Width></Report>");
			// The chart and the matrix each hold one grouping as a model for those added below.
			RdlReport rdl = new RdlReport(doc);
			RdlChart chart = (RdlChart)rdl.GetElement(typeof(RdlChart), "sql:Body/sql:ReportItems/sql:Chart[1]");
			RdlMatrix matrix = (RdlMatrix)rdl.GetElement(typeof(RdlMatrix), "sql:Body/sql:ReportItems/sql:Matrix[1]");

			chart.AddDynamicCategoryGrouping("Month", "=Fields!Month.Value");
			chart.AddDynamicSeriesGrouping("Region", "=Fields!Region.Value");
			// A row given only its group keeps the template's header value.
			matrix.AddRowGrouping().AddDynamicRow("=Fields!Region.Value");

			Rdl result = new Rdl(rdl.ToRdl());
			// Each Single shows that adding one grouping leaves exactly one grouping of its kind,
			// not the template's plus the new one.
			Assert.Single(result.Nodes("//sql:CategoryGrouping"));
			Assert.Single(result.Nodes("//sql:SeriesGrouping"));
			// The row header keeps the template's =Fields!Region.Value.
			Assert.Equal("=Fields!Region.Value", result.Value("//sql:DynamicRows/sql:ReportItems/sql:Textbox/sql:Value"));
			// A sort key without a direction sorts ascending.
			Assert.Equal(RdlSortDirection.Ascending, new RdlSortBy(rdl, doc.CreateElement("SortBy", RdlElement.SqlServerReportingNamespace)).Direction);
		}

		[Fact]
		public void ANameGoesOnTheElementThatIsThere()
		{
			XmlDocument doc = new XmlDocument();
			// Adds a TableGroup before Details, with a Grouping but no name.
			doc.LoadXml(Template.Replace("<Details>", "<TableGroups><TableGroup><Grouping><GroupExpressions/></Grouping></TableGroup></TableGroups><Details>"));
			RdlReport rdl = new RdlReport(doc);
			new RdlTableGroup(rdl, (XmlElement)doc.GetElementsByTagName("TableGroup")[0]).Name = "byState";

			// The name goes as an attribute on the TableGroup's existing Grouping element, not on
			// a new element.
			Assert.Equal(new[] { "byState" }, new Rdl(rdl.ToRdl()).Nodes("//sql:TableGroup/sql:Grouping").Select(g => g.GetAttribute("Name")));
		}
	}
}

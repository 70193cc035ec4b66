using System.Web.UI.WebControls;
using System.Xml;
using OBSAVEL.Reporting.SqlServerReportingServices;
using Xunit;

namespace OBSAVEL.Reporting.Tests.SqlServerReportingServices
{
	public class RdlTableTests
	{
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
			RdlTable table = (RdlTable)rdl.GetElement(typeof(RdlTable), "sql:Body/sql:ReportItems/sql:Table[1]");
			RdlTableRow header = table.GetRow("sql:Header/sql:TableRows/sql:TableRow[1]");
			RdlTableRow detail = table.GetRow("sql:Details/sql:TableRows/sql:TableRow[1]");
			RdlTableColumnTemplate columnTemplate = table.GetColumnTemplate();
			RdlDataSet dataSet = (RdlDataSet)rdl.GetElement(typeof(RdlDataSet), "sql:DataSets/sql:DataSet[1]");

			foreach (string[] column in new[] { new[] { "Customer", "2" }, new[] { "Amount", "1.5" } })
			{
				columnTemplate.Create().Width = Unit.Parse(column[1] + "in");
				header.AddCell().Value = column[0];
				RdlTableCell cell = detail.AddCell();
				cell.Value = "=Fields!" + column[0] + ".Value";
				cell.Style.TextAlign = RdlTextAlign.Right;
				dataSet.AddField(column[0]);
			}

			Rdl result = new Rdl(rdl.ToRdl());
			Assert.Equal(new[] { "Customer", "Amount" }, result.Values("//sql:Table/sql:Header//sql:Textbox/sql:Value"));
			Assert.Equal(new[] { "=Fields!Customer.Value", "=Fields!Amount.Value" }, result.Values("//sql:Table/sql:Details//sql:Textbox/sql:Value"));
			Assert.Equal(new[] { "Right", "Right" }, result.Values("//sql:Table/sql:Details//sql:Textbox/sql:Style/sql:TextAlign"));
			Assert.Equal(new[] { "2in", "1.5in" }, result.Values("//sql:Table/sql:TableColumns/sql:TableColumn/sql:Width"));
			Assert.Equal(new[] { "Customer", "Amount" }, result.Values("//sql:DataSet/sql:Fields/sql:Field/sql:DataField"));
		}
	}
}

/*
 * Publishes designs from CustomerDesign and checks the RDL that the report server hands back.
 * Publish commits the report and publishes it inside a TemplateRequest, so the format's template
 * file can be found. It commits again, downloads the item by title and parses it with Rdl. The
 * tabular test checks the data set, the table cells, the sorting, the footer and the parameters.
 * AssertPublished then deletes the design and with it the published item, while the grouped test
 * deletes its item itself. Titles carry a GUID, so items never clash in the server's root folder.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Reporting.SqlServerReportingServices;
using OBSAVEL.Reporting.Tests.Design;
using OBSAVEL.Reporting.Tests.SqlServerReportingServices;
using Xunit;

namespace OBSAVEL.Reporting.Tests.Publish
{
	/// <summary>Publishes designs of the fixture's type to the stand-in report server and reads their RDL back.</summary>
	[Collection("Database")]
	public class PublishReportTests
	{
		/// <summary>
		/// Injected by xUnit and shared with every other class in the Database collection.
		/// </summary>
		readonly ReportTypeFixture fixture;

		public PublishReportTests(ReportTypeFixture fixture)
		{
			this.fixture = fixture;
			// Every test starts with the "2000" setting. PublishesAGroupedDesign switches to
			// "2008" before it publishes.
			StandInReportServer.Use("2000");
		}

		[Fact]
		public void PublishesATabularDesign()
		{
			Report report = CustomerDesign.Create(fixture, 'T');
			// The euro sign checks that a label passes unchanged through the server and the UTF-8
			// decoding in Publish.
			report.SelectColumns[1].Label = "Total €";
			// The widths are written as RDL reads them, whatever the culture.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// de-DE writes 1.5 as "1,5", so a culture-bound format would give "1,5in". The finally
			// block restores the culture for later tests even if Publish throws.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			Rdl rdl;
			try
			{
				rdl = Publish(report);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}

			AssertDataSet(rdl, report);
			// Each width comes from the 1.5m that AddColumn gives every column.
			Assert.Equal(new[] { "1.5in", "1.5in", "1.5in" }, rdl.Values("//sql:Table/sql:TableColumns/sql:TableColumn/sql:Width"));
			Assert.Equal(new[] { "Name", "Total €", "State" }, rdl.Values("//sql:Table/sql:Header//sql:Textbox/sql:Value"));
			// Both detail rows show the fields, Total formatted as a number.
			const string details = "//sql:Table/sql:Details/sql:TableRows/sql:TableRow";
			// Two detail rows are hidden on odd and even row numbers in turn, so each data row
			// shows exactly one of them.
			Assert.Equal(new[] { "=RowNumber(Nothing) Mod 2 = 1", "=RowNumber(Nothing) Mod 2 = 0" }, rdl.Values(details + "/sql:Visibility/sql:Hidden"));
			foreach (XmlElement row in rdl.Nodes(details))
			{
				// Fields carry the table alias: c_ for Customer, o_60_ for Orders filtered with
				// MinTotal 60.
				Assert.Equal(new[] { "=Fields!c_Name.Value", "=Fields!o_60_Total.Value", "=Fields!c_State.Value" }, rdl.Values(row, ".//sql:Textbox/sql:Value"));
				// TableCell[2] is the Total cell. Its Style children are the number format and
				// then the alignment.
				Assert.Equal(new[] { "#,##0.##", "Right" }, rdl.Values(row, "sql:TableCells/sql:TableCell[2]//sql:Style/*"));
			}
			// Name descending, as CustomerDesign orders it.
			Assert.Equal(new[] { "=Fields!c_Name.Value", "Descending" }, rdl.Values("//sql:Table/sql:Details/sql:Sorting/sql:SortBy/*"));
			AssertFooter(rdl, "//sql:Table/sql:Footer");
			// The tabular format writes no table groups, even though the design groups by State.
			Assert.Empty(rdl.Values("//sql:TableGroups"));
			AssertParameters(rdl, report);
			AssertPublished(report);
		}

		[Fact]
		public void PublishesAGroupedDesign()
		{
			StandInReportServer.Use("2008");
			Report report = CustomerDesign.Create(fixture, 'G');
			report.SelectColumns[1].Label = "Total €";
			Rdl rdl = Publish(report);

			const string group = "//sql:Table/sql:TableGroups/sql:TableGroup";
			// Groups on State and sorts the groups ascending.
			Assert.Equal(new[] { "=Fields!c_State.Value" }, rdl.Values(group + "/sql:Grouping/sql:GroupExpressions/sql:GroupExpression"));
			Assert.Equal(new[] { "=Fields!c_State.Value", "Ascending" }, rdl.Values(group + "/sql:Sorting/sql:SortBy/*"));
			// The first row of the group header is a single cell spanning all three columns.
			Assert.Equal(new[] { "=String.Format(\"State: {0}\", Fields!c_State.Value)", "3" },
				rdl.Values(group + "/sql:Header/sql:TableRows/sql:TableRow[1]/sql:TableCells/sql:TableCell/*[self::sql:ReportItems or self::sql:ColSpan]"));
			Assert.Equal(new[] { "Name", "Total €", "State" }, rdl.Values(group + "/sql:Header/sql:TableRows/sql:TableRow[2]//sql:Textbox/sql:Value"));
			AssertFooter(rdl, group + "/sql:Footer");
			// The report server keeps no test reports.
			ReportingServiceAdapter.Create().DeleteItem("/" + report.Title);
		}

		[Fact]
		public void StaticDesignIsNotPublished()
		{
			Report report = fixture.NewReport("Static " + Guid.NewGuid().ToString("N"));
			report.Format = ReportFormat.GetInstance('S');
			report.SelectColumns.Add("Name");

			// Publishing the 'S' format throws at once. Nothing is committed or sent to the
			// server.
			Assert.Equal("Static reports cannot be created.", Assert.Throws<NotSupportedException>(() => report.Publish()).Message);
		}

		/// <summary>Saves and publishes the report, and reads its RDL back from the report server.</summary>
		static Rdl Publish(Report report)
		{
			// The design is saved both before and after Publish, so the Path that Publish sets is
			// stored. AssertPublished reloads it to compare.
			report.CommitChanges();
			using (new TemplateRequest())
				report.Publish();
			report.CommitChanges();
			// The design's path starts with "~/", while the server item is "/" + title.
			Assert.Equal("~/" + report.Title, report.Path);
			// Single fails if no item, or more than one, has the title.
			DownloadedReport stored = ReportingServiceAdapter.Create().DownloadReport("/").Single(r => r.Name == report.Title);
			return new Rdl(Encoding.UTF8.GetString(stored.Data));
		}

		/// <summary>The data set holds the report's SQL, a query parameter per @parameter and a field per column alias.</summary>
		static void AssertDataSet(Rdl rdl, Report report)
		{
			const string dataSet = "/sql:Report/sql:DataSets/sql:DataSet[@Name='data']";
			// The XPath union takes both the data source's Name attribute and the data source
			// reference. Both must be "ReportData".
			Assert.Equal(new[] { "ReportData", "ReportData" }, rdl.Values("/sql:Report/sql:DataSources/sql:DataSource/@Name | //sql:DataSourceReference"));
			Assert.Equal("ReportData", rdl.Value(dataSet + "/sql:Query/sql:DataSourceName"));
			string sql = rdl.Value(dataSet + "/sql:Query/sql:CommandText");
			// Only the text after the first line is compared. The first line is the generation
			// comment, which differs between two builds of the SQL.
			Assert.Equal(report.Query.Substring(report.Query.IndexOf('\n')), sql.Substring(sql.IndexOf('\n')));
			// MinTotal is filled from Total's parameter value 60 and names the alias o_60.
			Assert.Contains("(select * from test.orders where total >= 60) o_60", sql);
			Assert.Contains("c.name = @UserName", sql);
			Assert.Contains("o_60.status = @Status", sql);
			Assert.EndsWith("order by\n\tc_Name DESC\n", sql);
			// Query parameters are sorted, so the check does not depend on their order. Each maps
			// @name to the report parameter of that name.
			Assert.Equal(new[] { "@Status =Parameters!Status.Value", "@UserName =Parameters!UserName.Value" },
				rdl.Nodes(dataSet + "/sql:Query/sql:QueryParameters/sql:QueryParameter").Select(p => p.GetAttribute("Name") + " " + p.InnerText).OrderBy(p => p));
			// The published fields name Total o_60_Total, without the _Sum suffix QueryBuilder
			// gives a summarized alias.
			Assert.Equal(new[] { "c_Name", "c_State", "o_60_Total" }, rdl.Values(dataSet + "/sql:Fields/sql:Field/sql:DataField").OrderBy(f => f));
		}

		/// <summary>The footer sums Total.</summary>
		static void AssertFooter(Rdl rdl, string footer)
		{
			// One value per footer cell: only Total's cell has an expression, summing the field
			// with the same number format as the detail cell.
			Assert.Equal(new[] { "", "=\"Sum: \" + String.Format(\"{0:#,##0.##}\", sum(Fields!o_60_Total.Value))", "" },
				rdl.Values(footer + "/sql:TableRows/sql:TableRow//sql:Textbox/sql:Value"));
		}

		/// <summary>A report parameter per parameter column, then the report's id and the contextual UserName.</summary>
		static void AssertParameters(Rdl rdl, Report report)
		{
			// The order is parameter columns first, then ctx__reportid, then the contextual
			// UserName.
			Assert.Equal(new[] { "Status", "ctx__reportid", "UserName" }, rdl.Values("/sql:Report/sql:ReportParameters/sql:ReportParameter/@Name"));
			Assert.Equal("String", rdl.Value("//sql:ReportParameter[@Name='Status']/sql:DataType"));
			Assert.Equal(report.Id.ToString(), rdl.Value("//sql:ReportParameter[@Name='ctx__reportid']/sql:DefaultValue/sql:Values/sql:Value"));
			Assert.Equal("=UserName", rdl.Value("//sql:ReportParameter[@Name='UserName']/sql:Prompt"));
		}

		/// <summary>The saved report keeps its path, and its published report opens with the parameter to ask for.</summary>
		static void AssertPublished(Report report)
		{
			// The context is reset before reloading, so the checks read the report as it was
			// saved.
			Context.ResetThreadScopeContext();
			Report saved = Report.GetInstance(report.Id);
			Assert.Equal(report.Path, saved.Path);
			// Of the three report parameters, only Status is one the published report asks for.
			Assert.Equal(new[] { "Status" }, saved.PublishedReport.Parameters.Cast<IReportParameter>().Select(p => p.Name));
			// Deleting the design deletes its published report too, so the report server keeps no test reports.
			saved.Delete();
			saved.CommitChanges();
			// Confirms that deleting the design also removed the item from the server.
			Assert.DoesNotContain(report.Title, ReportingServiceAdapter.Create().DownloadReport("/").Select(r => r.Name));
		}
	}
}

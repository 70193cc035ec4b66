/*
 * Builds a four-row table test.pick and a schema table over it, once for the test class, and
 * checks the allowed values its columns offer. The columns draw those values from queries, from
 * fixed rows, or from both. The fixture keeps only column ids, and each test resets the
 * thread-scope context and loads the columns anew by id. The tests cover the order of query and
 * fixed rows, grouping by an extra query column, queries filled from the report context, the
 * culture used for numbers put into SQL, and the host URL taken from the current request.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Text;
using Xunit;

namespace OBSAVEL.Reporting.Tests.Design
{
	/// <summary>
	/// A table of fruit in the test database, and a schema table whose columns pick from it: a plain
	/// list with a fixed row, a list grouped by region, and lists whose queries read the report
	/// context.
	/// </summary>
	public class PickListFixture
	{
		/// <summary>
		/// Only ids are kept, so that each test reloads the columns by id in its own fresh context.
		/// </summary>
		public readonly Guid FruitId, GroupedId, MineWestId, MineEastId, ByTitleId, FixedId;

		public PickListFixture()
		{
			// The table is dropped and refilled on every run, so the rows are always the same:
			// owner tester has ids 1, 3 and 4, and other has 2.
			ReportTypeFixture.Execute(
				"create schema if not exists test; drop table if exists test.pick;" +
				"create table test.pick (id int primary key, name text, region text, owner text);" +
				"insert into test.pick values (1, 'Apple', 'East', 'tester'), (2, 'Pear', 'East', 'other'), (3, 'Plum', 'West', 'tester'), (4, 'Kiwi', 'West', 'tester');");
			// The reset here starts the build in an empty context, and the one after the commit
			// leaves the tests to load everything from the store.
			Context.ResetThreadScopeContext();
			ReportSchemaTable table = new ReportSchemaTable();
			table.Name = "Pick";
			table.TableExpression = "test.pick";
			table.IdentityExpression = "id";
			ReportSchemaColumn fruit = ReportTypeFixture.AddColumn(table, "Fruit", 'N', "id", "select id, name from test.pick order by id");
			ReportSchemaColumnAllowedValue none = new ReportSchemaColumnAllowedValue();
			none.Value = "0";
			none.Name = "None";
			// The fixed row 0=None comes after the query rows in AllowedValues but first in
			// AllowedValueGroups, as the first test shows.
			fruit.NonQueriedAllowedValues.Add(none);
			// This column has no query at all, so its list is made only of the fixed row -1=All.
			ReportSchemaColumn fixedOnly = ReportTypeFixture.AddColumn(table, "Fixed", 'N', "id");
			ReportSchemaColumnAllowedValue all = new ReportSchemaColumnAllowedValue();
			all.Value = "-1";
			all.Name = "All";
			fixedOnly.NonQueriedAllowedValues.Add(all);
			// A third query column, region, makes the groups: East holds 1 and 2, and West holds 3
			// and 4.
			ReportTypeFixture.AddColumn(table, "Grouped", 'N', "id", "select id, name, region from test.pick order by region, id");
			// UserName is filled from the report context, so West gives 3=Plum 4=Kiwi and East
			// gives only 1=Apple, because Pear belongs to other.
			ReportTypeFixture.AddColumn(table, "Mine West", 'N', "id", "select id, name from test.pick where owner = <%= UserName %> and region = 'West' order by id");
			ReportTypeFixture.AddColumn(table, "Mine East", 'N', "id", "select id, name from test.pick where owner = <%= UserName %> and region = 'East' order by id");
			// The report title picks the region, so a report titled West gets rows 3 and 4.
			ReportTypeFixture.AddColumn(table, "By Title", 'N', "id", "select id, name from test.pick where region = <%= Report.Title %> order by id");
			table.CommitChanges();
			FruitId = fruit.Id;
			FixedId = fixedOnly.Id;
			// These indexes follow the order of the AddColumn calls (Fruit 0, Fixed 1, Grouped 2,
			// Mine West 3, Mine East 4, By Title 5); adding a column in between shifts them.
			GroupedId = table.Columns[2].Id;
			MineWestId = table.Columns[3].Id;
			MineEastId = table.Columns[4].Id;
			ByTitleId = table.Columns[5].Id;
			Context.ResetThreadScopeContext();
		}
	}

	[Collection("Database")]
	public class PickListTests : IClassFixture<PickListFixture>
	{
		readonly ReportTypeFixture types;
		readonly PickListFixture pick;

		public PickListTests(ReportTypeFixture types, PickListFixture pick)
		{
			this.types = types;
			this.pick = pick;
			Context.ResetThreadScopeContext();
		}

		/// <summary>
		/// Renders a list as id=name pairs joined by spaces, in the list's own order, so the
		/// asserts check both content and order.
		/// </summary>
		static string Names(ReportSchemaAllowedValueList values)
		{
			return string.Join(" ", values.Cast<ReportSchemaAllowedValue>().Select(v => v.Id + "=" + v.Name));
		}

		[Fact]
		public void PickListGivesTheQueryRowsGroupedByTheExtraColumnsWithTheFixedRows()
		{
			ReportSchemaColumn fruit = ReportSchemaColumn.GetInstance(pick.FruitId);
			Assert.Equal("1=Apple 2=Pear 3=Plum 4=Kiwi 0=None", Names(fruit.AllowedValues));
			// With no extra query column there are no real groups, and the fixed row leads here
			// although it trails in AllowedValues.
			Assert.Equal("0=None 1=Apple 2=Pear 3=Plum 4=Kiwi", Names(fruit.AllowedValueGroups));
			Assert.Equal("None", fruit.AllowedValues["0"].Name);
			// Lookups by id follow the changes of a list.
			ReportSchemaAllowedValueList picked = new ReportSchemaAllowedValueList();
			picked.Add(fruit.AllowedValues["1"]);
			Assert.Null(picked["2"]);
			picked.Add(fruit.AllowedValues["2"]);
			// After RemoveAt(0) the id 2 must be found at its new index 0, and id 1 must no longer
			// be found.
			picked.RemoveAt(0);
			Assert.Equal("Pear", picked["2"].Name);
			Assert.Null(picked["1"]);

			ReportSchemaColumn grouped = ReportSchemaColumn.GetInstance(pick.GroupedId);
			// The Guid keeps the report title unique; this query does not read the title.
			AllowedValuesInfo info = grouped.GetAllowedValues(types.NewReport("Pick " + Guid.NewGuid()));
			// IdField and NameField are the names of the first two columns the query returns, id
			// and name.
			Assert.Equal("id", info.IdField);
			Assert.Equal("name", info.NameField);
			Assert.Equal("1=Apple 2=Pear 3=Plum 4=Kiwi", Names(info.Values));
			Assert.Equal("East=East West=West", Names(grouped.AllowedValueGroups));
			Assert.Equal("region", grouped.AllowedValueGroups.GroupName);
			// Each group keeps its values in query order, so East is 1, 2 and West is 3, 4.
			Assert.Equal(new[] { "1=Apple 2=Pear", "3=Plum 4=Kiwi" }, grouped.AllowedValueGroups.Cast<ReportSchemaAllowedValueGroup>().Select(g => Names(g.Values)));
		}

		[Fact]
		public void FixedRowsAloneMakeAPickList()
		{
			ReportSchemaColumn fixedOnly = ReportSchemaColumn.GetInstance(pick.FixedId);
			Assert.Equal("-1=All", Names(fixedOnly.AllowedValues));
			Assert.Equal("-1=All", Names(fixedOnly.AllowedValueGroups));
		}

		[Fact]
		public void DynamicPickListFollowsTheContextAndEachColumnGetsItsOwn()
		{
			ReportSchemaColumn byTitle = ReportSchemaColumn.GetInstance(pick.ByTitleId);
			Assert.Equal("3=Plum 4=Kiwi", Names(byTitle.GetAllowedValues(types.NewReport("West")).Values));
			// The same column, asked again with another report, runs its query again with the new
			// title rather than reusing the West rows.
			Assert.Equal("1=Apple 2=Pear", Names(byTitle.GetAllowedValues(types.NewReport("East")).Values));

			// UserName ("tester") is a property of the type that App.config names, TestReportContext;
			// a plain ReportContext has none and would leave the block in the SQL.
			Assert.Equal("3=Plum 4=Kiwi", Names(ReportSchemaColumn.GetInstance(pick.MineWestId).AllowedValues));
			// Only Apple: this query is run separately from Mine West's, and Pear in East belongs
			// to other.
			Assert.Equal("1=Apple", Names(ReportSchemaColumn.GetInstance(pick.MineEastId).AllowedValues));
		}

		[Fact]
		public void ContextValuesGoIntoTheSqlAsItReadsThem()
		{
			// A number is written in the invariant culture, whatever the thread's.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// In de-DE a decimal prints as 1,5, so this culture shows whether the evaluator
			// ignores the thread's culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				// The delimiters are set to the same <%= %> block that the column queries use.
				TemplateEvaluator eval = new TemplateEvaluator(SqlContextEvaluator.Create(new { Rate = 1.5m })) { StartDelimiter = "<%=", EndDelimiter = "%>" };
				Assert.Equal("rate >= 1.5", eval.Eval("rate >= <%= Rate %>"));
			}
			finally
			{
				// The culture is restored in finally so that a failed assert cannot leak de-DE
				// into other tests.
				Thread.CurrentThread.CurrentCulture = culture;
			}

			// A web service call without a Referer header gives its own URL.
			HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "Pick.asmx", "", TextWriter.Null));
			try
			{
				// The request is for /Pick.asmx with an empty query and no Referer, so HostUrl
				// ends with the service's own path; HttpContext.Current is cleared afterwards for
				// the other tests.
				Assert.EndsWith("/Pick.asmx", new ReportContext().HostUrl);
			}
			finally
			{
				HttpContext.Current = null;
			}
		}
	}
}

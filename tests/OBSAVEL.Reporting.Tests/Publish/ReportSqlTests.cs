/*
 * Drives QueryBuilder directly with columns of designs over the fixture's type. Display columns,
 * filters, parameter columns and order columns go in through separate calls before ToSql or
 * ExecuteReader. Tests compare the SQL, flattened by Statement, or run it on the test tables
 * through Rows. Expected rows follow from the fixture's data: Ann WA with orders 100 and 50, Bob
 * OR with 70, Cid ID with none.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Reporting.Tests.Design;
using Xunit;

namespace OBSAVEL.Reporting.Tests.Publish
{
	/// <summary>
	/// Shares the fixture's tables and report type with the publish tests.
	/// </summary>
	[Collection("Database")]
	public class ReportSqlTests
	{
		readonly ReportTypeFixture fixture;

		public ReportSqlTests(ReportTypeFixture fixture)
		{
			this.fixture = fixture;
			// xUnit makes a new instance for every test, so each test starts with a fresh
			// thread-scoped context.
			Context.ResetThreadScopeContext();
		}

		[Fact]
		public void BuildsTheSqlOfADesign()
		{
			Report report = CustomerDesign.Create(fixture, 'T');
			ReportSelectColumn total = report.SelectColumns[1];
			QueryBuilder query = new QueryBuilder();
			query.AddDisplayColumn(report.SelectColumns[0]);
			// Passing the summary function makes the select use sum(...) and gives the alias the
			// _Sum suffix.
			query.AddDisplayColumn(total, total.SummaryFunction);
			query.AddDisplayColumn(report.SelectColumns[2]);
			// Group and order columns are added as display columns too. Name and State are already
			// present, so the select list stays at three columns.
			query.AddDisplayColumns(report.GroupColumns);
			query.AddDisplayColumns(report.OrderColumns);
			query.AddFilterColumns(report.FilterColumns);
			query.AddParameterColumns(report.ParameterColumns);
			query.AddOrderColumns(report.OrderColumns);

			// Values of one filter column are OR'ed, and the filter and parameter columns are
			// AND'ed. The dynamic UserName value becomes @UserName and the Status parameter
			// becomes @Status. The group by lists every column that is not summed.
			Assert.Equal(
				"select c.name c_Name, c.state c_State, sum(o_60.total) o_60_Total_Sum " +
				"from test.customer c left join (select * from test.orders where total >= 60) o_60 on c.customerid = o_60.customerid " +
				"where ( ( ( c.state = 'WA' or c.state = 'OR' ) and ( c.name = @UserName ) and ( o_60.status = @Status ) ) ) " +
				"group by c.name, c.state order by c_Name DESC",
				Statement(query.ToSql()));
			Assert.Equal(new[] { "Status", "UserName" }, query.GetParameterNames().OrderBy(n => n));
			Assert.Equal("Status", query.GetParameterName(report.ParameterColumns[0]));
			// The dynamic filter value on Name is the only contextual expression, and it keeps its
			// name as a parameter.
			Assert.Equal(new[] { "UserName" }, query.ContextualExpressions);
			Assert.Equal("UserName", query.GetParameterName("UserName"));
			Assert.Equal(new[] { "c_Name", "c_State", "o_60_Total_Sum" }, query.GetColumnAliases().OrderBy(a => a));
			Assert.Equal("o_60_Total_Sum", query.GetDisplayColumnAlias(total, total.SummaryFunction));
		}

		[Fact]
		public void RunsTheBuiltSqlOnTheDatabase()
		{
			Report report = fixture.NewReport("Run " + Guid.NewGuid());
			report.SelectColumns.Add("Name");
			report.SelectColumns.Add("State");
			// MinTotal 60 drops Ann's order of 50. Cid is excluded by the State filter, and the
			// order is Name ascending: "Ann WA 100", "Bob OR 70".
			report.SelectColumns.Add("Total").ParameterValues[0].ValueExpression = "60";
			ReportFilterColumn state = (ReportFilterColumn)report.FilterColumns.Add("State");
			state.Values.Add("WA");
			state.Values.Add("OR");
			report.OrderColumns.Add("Name");
			QueryBuilder query = new QueryBuilder();
			query.AddDisplayColumns(report.SelectColumns);
			query.AddFilterColumns(report.FilterColumns);
			query.AddOrderColumns(report.OrderColumns);

			Assert.Equal(new[] { "Ann WA 100", "Bob OR 70" }, Rows(query, "c_Name", "c_State", "o_60_Total"));
			// The planner's estimate: no parameter columns, so no SQL Server declarations go ahead of the query.
			Assert.True(query.EstimateRecordCount() > 0);
		}

		[Fact]
		public void TotalsRowSumsEveryGroupedRow()
		{
			Report report = fixture.NewReport("Totals " + Guid.NewGuid());
			report.SelectColumns.Add("State");
			ReportColumn total = report.SelectColumns.Add("Total");
			// MinTotal 0 keeps every order.
			total.ParameterValues[0].ValueExpression = "0";
			QueryBuilder query = new QueryBuilder();
			query.AddDisplayColumn(report.SelectColumns[0]);
			query.AddDisplayColumn(total, CustomerDesign.Sum(total));
			// Columns of no table are in both halves too; two named after one reserved word get aliases of their own.
			query.AddColumn(null, "order", "count(*)", true);
			// Two columns of no table named "order" get the aliases order_ and order1, as the row
			// check reads them.
			query.AddColumn(null, "order", "count(distinct c.state)", true);
			// The totals row is the one whose TotalsRowAlias column is True.
			query.IncludeTotalsRow = true;

			// ID has no orders, so its sum is empty while count(*) is 1 from the left join. WA is
			// 100+50=150 over 2 rows. The totals row sums 70+150=220 over 1+1+2=4 rows and 3
			// distinct states. Rows are sorted with the totals row last, then by text.
			Assert.Equal(new[] { "ID  1 1 False", "OR 70 1 1 False", "WA 150 2 1 False", " 220 4 3 True" },
				Rows(query, "c_State", "o_0_Total_Sum", "order_", "order1", query.TotalsRowAlias).OrderBy(r => r.EndsWith("True")).ThenBy(r => r));
		}

		/// <summary>A filter column whose values are not given yet filters nothing: no predicate, no sub-query of its table.</summary>
		[Fact]
		public void FilterWithoutValuesFiltersNothing()
		{
			// State is filtered with no values given. Status has only a parameter value and no
			// filter values.
			Report report = fixture.NewReport("Empty " + Guid.NewGuid());
			report.SelectColumns.Add("Name");
			report.FilterColumns.Add("State");
			report.FilterColumns.Add("Status").ParameterValues[0].ValueExpression = "60";
			report.OrderColumns.Add("Name");
			QueryBuilder query = new QueryBuilder();
			query.AddDisplayColumns(report.SelectColumns);
			query.AddFilterColumns(report.FilterColumns);
			query.AddOrderColumns(report.OrderColumns);

			// Neither filter adds a predicate, and Orders is not joined at all.
			Assert.Equal("select c.name c_Name from test.customer c order by c_Name ASC", Statement(query.ToSql()));
			// All three customers come back, ordered by name.
			Assert.Equal(new[] { "Ann", "Bob", "Cid" }, Rows(query, "c_Name"));
		}

		/// <summary>The SQL without its "-- Generated at" line, on one line.</summary>
		static string Statement(string sql)
		{
			// Fails unless the generation comment comes first, then drops that line.
			Assert.StartsWith("-- Generated at ", sql);
			// Every run of whitespace becomes one space, so newlines and tabs in the SQL compare
			// as single spaces.
			return Regex.Replace(sql.Substring(sql.IndexOf('\n')), @"\s+", " ").Trim();
		}

		/// <summary>
		/// Each row becomes its values joined by spaces. Convert.ToString turns DBNull into "",
		/// which gives the double space in "ID  1 1 False".
		/// </summary>
		static List<string> Rows(QueryBuilder query, params string[] columns)
		{
			List<string> rows = new List<string>();
			using (IDataReader reader = query.ExecuteReader())
				while (reader.Read())
					rows.Add(string.Join(" ", columns.Select(c => Convert.ToString(reader[c]))));
			return rows;
		}
	}
}

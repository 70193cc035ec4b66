/*
 * Checks how a report splits its columns into ReportTable instances, one for each table and set of
 * parameter values. It also checks how those instances merge, split or change when a value
 * changes.
 */
using System;
using System.Linq;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using Xunit;

namespace OBSAVEL.Reporting.Tests.Design
{
	[Collection("Database")]
	public class ReportTableTests
	{
		readonly ReportTypeFixture fixture;

		public ReportTableTests(ReportTypeFixture fixture)
		{
			this.fixture = fixture;
			Context.ResetThreadScopeContext();
		}

		/// <summary>"Orders(60): select Total, Status" and the like, in the order of Report.Tables.</summary>
		static string[] Describe(Report report)
		{
			// A table with no parameters shows as Customer(), and an empty column list leaves two
			// spaces, as in select  filter.
			return report.Tables.Select(t => t.Table.Name + "(" + string.Join(",", t.ParameterValues.Cast<ReportColumnParameterValue>().Select(v => v.ValueExpression)) + "):" +
				" select " + string.Join(" ", t.SelectColumns.Cast<ReportColumn>().Select(c => c.Name)) +
				" filter " + string.Join(" ", t.FilterColumns.Cast<ReportColumn>().Select(c => c.Name))).ToArray();
		}

		[Fact]
		public void TablesHoldOneInstancePerTableAndParameterSetAndAChangedValueMovesTheColumn()
		{
			Report report = fixture.NewReport("Tables " + Guid.NewGuid());
			report.SelectColumns.Add("Name");
			report.SelectColumns.Add("Total").ParameterValues[0].ValueExpression = "60";
			report.SelectColumns.Add("Status").ParameterValues[0].ValueExpression = "60";
			ReportColumn status = report.FilterColumns.Add("Status");
			status.ParameterValues[0].ValueExpression = "100";
			report.CommitChanges();

			Context.ResetThreadScopeContext();
			Report loaded = Report.GetInstance(report.Id);
			// Total and Status at 60 share one Orders instance, while the Status filter at 100
			// gets an instance of its own.
			Assert.Equal(new[] { "Customer(): select Name filter ", "Orders(60): select Total Status filter ", "Orders(100): select  filter Status" }, Describe(loaded));

			loaded.FilterColumns[0].ParameterValues[0].ValueExpression = "60";
			// Setting the filter's value to 60 moves it into the Orders(60) instance, and the
			// Orders(100) instance is gone.
			Assert.Equal(new[] { "Customer(): select Name filter ", "Orders(60): select Total Status filter Status" }, Describe(loaded));

			// A change made on the instance goes to its columns, which stay in it.
			ReportTable orders = loaded.Tables[1];
			// A value set on the instance itself changes all its columns at once, and the instance
			// stays the same object.
			orders.ParameterValues[0].ValueExpression = "70";
			Assert.Same(orders, loaded.Tables[1]);
			Assert.Equal(new[] { "Customer(): select Name filter ", "Orders(70): select Total Status filter Status" }, Describe(loaded));
		}
	}
}

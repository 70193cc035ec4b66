/*
 * Checks the Customers report type that the shared fixture provides, and the whole life of a
 * report built on it: design, commit, reload, copy and delete. It also checks which columns the
 * order list offers and how the filter label changes on commit. All tests share the Database
 * collection. Each constructor resets the thread-scope context, and the tests reset it again
 * before reloading, so that GetInstance reads from the store instead of returning the object just
 * built.
 */
using System;
using System.Linq;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using Xunit;

namespace OBSAVEL.Reporting.Tests.Design
{
	[Collection("Database")]
	public class ReportDesignTests
	{
		readonly ReportTypeFixture fixture;

		public ReportDesignTests(ReportTypeFixture fixture)
		{
			this.fixture = fixture;
			Context.ResetThreadScopeContext();
		}

		[Fact]
		public void ReportTypeLoadsWithItsJoinTreeColumnsDataTypesAndFormats()
		{
			ReportType type = fixture.Type;

			Assert.Equal("Customers", type.Name);
			Assert.Contains(type, ReportType.All.Cast<ReportType>());
			Assert.Equal(new[] { "Customer", "Orders" }, type.Tables.Cast<ReportTypeTable>().Select(t => t.Name));
			// Orders joins to Customer, the primary table, and the primary table itself is listed
			// first.
			Assert.Same(type.PrimaryTable, type.Tables[1].JoinTable);
			Assert.Equal(new[] { "Total", "Status" }, type.Tables[1].Columns.Cast<ReportTypeColumn>().Select(c => c.Name));
			ReportSchemaDataType number = type.Tables[1].Columns[0].SchemaColumn.DataType;
			Assert.True(number.IsNumeric);
			Assert.NotEmpty(number.Operators);
			Assert.NotEmpty(number.SummaryFunctions);
			// The format ids are characters; they are sorted before joining so that the test does
			// not depend on the order of type.Formats.
			Assert.Equal("GST", new string(type.Formats.Cast<ReportFormat>().Select(f => f.Id).OrderBy(f => f).ToArray()));
			ReportTypeColumn total = type.Tables[1].Columns[0];
			// Within one context GetInstance gives back the very object already loaded for that
			// id.
			Assert.Same(total, ReportTypeColumn.GetInstance(total.Id));
		}

		[Fact]
		public void DesignedReportIsKeptCopiedAndDeleted()
		{
			Report report = fixture.NewReport("Kept " + Guid.NewGuid());
			ReportSelectColumn name = (ReportSelectColumn)report.SelectColumns.Add("Name");
			ReportSelectColumn total = (ReportSelectColumn)report.SelectColumns.Add("Total");
			// Adding by type column works like adding by name; this third column is removed again
			// below.
			report.SelectColumns.Add(fixture.Type.PrimaryTable.Columns[1]);
			total.SummaryFunction = total.Column.DataType.SummaryFunctions[0];
			total.Label = "Order total";
			total.ParameterValues[0].ValueExpression = "60";
			// FilterColumns.Add with a type column returns an index, used here to fetch the
			// filter, while Add with a name returns the column itself.
			ReportFilterColumn state = report.FilterColumns[report.FilterColumns.Add(fixture.Type.PrimaryTable.Columns["State"])];
			state.Values.Add("WA");
			state.Values.Add("OR");
			state.Operator = state.Column.DataType.Operators[1];
			ReportParameterColumn status = (ReportParameterColumn)report.ParameterColumns.Add("Status");
			// A new parameter column starts with the first operator of its data type.
			Assert.Same(status.Column.DataType.Operators[0], status.Operator);
			report.GroupColumns.Add("State");
			report.ColumnGroupColumns.Add("Total");
			ReportOrderColumn byName = (ReportOrderColumn)report.OrderColumns.Add("Name");
			byName.IsAscending = false;
			report.OrderColumns.Add("Total");
			// The list goes from [Name, Total, third] to [Name, Total], then to [Total], then to
			// [Total, Name] after the Insert, which is the order the reload expects.
			report.SelectColumns.RemoveAt(2);
			report.SelectColumns.RemoveAt(0);
			report.SelectColumns.Insert(1, name);
			// A title counts as taken only once the report is committed.
			Assert.True(Report.IsUniqueTitle(report.Title));
			report.CommitChanges();
			Assert.False(Report.IsUniqueTitle(report.Title));

			// After the reset GetInstance reads the stored report, hence NotSame below.
			Context.ResetThreadScopeContext();
			Report loaded = Report.GetInstance(report.Id);
			Assert.NotSame(report, loaded);
			Assert.Equal(new[] { "Order total", "Name" }, loaded.SelectColumns.Cast<ReportColumn>().Select(c => c.Label));
			Assert.Equal("60", loaded.SelectColumns[0].ParameterValues[0].ValueExpression);
			Assert.Equal(total.SummaryFunction.Id, loaded.SelectColumns[0].SummaryFunction.Id);
			Assert.Equal(new[] { "WA", "OR" }, loaded.FilterColumns[0].Values.Cast<ReportFilterValue>().Select(v => v.ValueExpression));
			// The loaded filter's operator is the same object that was set before the reset, so
			// operators outlive a context reset.
			Assert.Same(state.Operator, loaded.FilterColumns[0].Operator);
			Assert.Equal("Status", loaded.ParameterColumns[0].Name);
			Assert.IsType<ReportGroupColumn>(loaded.GroupColumns[0]);
			Assert.IsType<ReportColumnGroupColumn>(loaded.ColumnGroupColumns[0]);
			Assert.False(loaded.OrderColumns[0].IsAscending);
			Assert.Equal(new[] { "Name", "Total" }, loaded.OrderColumns.Cast<ReportColumn>().Select(c => c.Name));
			Assert.Contains(report.Id, Report.GetReports().Cast<Report>().Select(r => r.Id));
			Assert.Contains(report.Id, loaded.Type.Reports.Cast<Report>().Select(r => r.Id));

			Assert.NotEmpty(loaded.Tables);
			// SaveAs binds the copy's tables to the copy, not to the loaded report.
			Report copy = loaded.SaveAs(report.Title + " copy");
			Assert.Same(copy, copy.Tables[0].Report);
			Context.ResetThreadScopeContext();
			Report copied = Report.GetInstance(copy.Id);
			Assert.NotEqual(report.Id, copied.Id);
			Assert.Equal(new[] { "Total", "Name" }, copied.SelectColumns.Cast<ReportColumn>().Select(c => c.Name));
			Assert.Equal(2, copied.FilterColumns[0].Values.Count);

			Guid columnId = copied.SelectColumns[0].Id;
			// Delete takes effect on commit and also removes the copy's columns, while the
			// original report keeps its two select columns.
			copied.Delete();
			copied.CommitChanges();
			Context.ResetThreadScopeContext();
			Assert.Null(Report.GetInstance(copy.Id));
			Assert.Null(ReportColumn.GetInstance(columnId));
			Assert.Equal(2, Report.GetInstance(report.Id).SelectColumns.Count);
		}

		[Fact]
		public void OrderAndGroupListsOfferOnlySelectedColumnsNotYetInThem()
		{
			Report report = fixture.NewReport("Available " + Guid.NewGuid());
			// With nothing selected, the order list offers nothing, and the select list offers all
			// four columns, two from each table.
			Assert.Empty(report.OrderColumns.AvailableColumns);
			Assert.Equal(2, report.SelectColumns.AvailableColumnsPerReportTypeTable.Count);
			Assert.Equal(4, report.SelectColumns.AvailableColumns.Count);

			report.SelectColumns.Add("Name");
			report.SelectColumns.Add("State");
			report.OrderColumns.Add("Name");
			// Name is selected but already ordered, so only State is left to offer.
			Assert.Equal(new[] { "State" }, report.OrderColumns.AvailableColumns.Cast<ReportTypeColumn>().Select(c => c.Name));
		}

		[Fact]
		public void FilterLabelFollowsTheValuesWhenCommitted()
		{
			Report report = fixture.NewReport("Label " + Guid.NewGuid());
			ReportFilterColumn state = (ReportFilterColumn)report.FilterColumns.Add("State");
			state.Values.Add("WA");
			report.CommitChanges();
			// The label is read after the first commit, while only WA is stored.
			string one = state.FilterLabel;
			state.Values.Add("OR");
			report.CommitChanges();
			Assert.Contains("WA", state.FilterLabel);
			// After the second commit the label names both values.
			Assert.Contains("OR", state.FilterLabel);
			Assert.DoesNotContain("OR", one);
		}
	}
}

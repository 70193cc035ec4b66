using System;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Reporting.Tests.Design;

namespace OBSAVEL.Reporting.Tests.Publish
{
	/// <summary>
	/// The design that the publish tests build from: Name, the Sum of Total (orders of at least 60) and State;
	/// State filtered to WA or OR, Name to the report context's UserName; Status asked for at run time;
	/// grouped by State and ordered by Name descending.
	/// </summary>
	static class CustomerDesign
	{
		public static Report Create(ReportTypeFixture fixture, char format)
		{
			Report report = fixture.NewReport("Publish " + Guid.NewGuid().ToString("N"));
			report.Format = ReportFormat.GetInstance(format);
			report.SelectColumns.Add("Name");
			ReportSelectColumn total = (ReportSelectColumn)report.SelectColumns.Add("Total");
			total.SummaryFunction = Sum(total);
			total.ParameterValues[0].ValueExpression = "60";
			report.SelectColumns.Add("State");
			ReportFilterColumn state = (ReportFilterColumn)report.FilterColumns.Add("State");
			state.Values.Add("WA");
			state.Values.Add("OR");
			ReportFilterColumn user = (ReportFilterColumn)report.FilterColumns.Add("Name");
			user.Value.IsDynamic = true;
			user.Value.ValueExpression = "UserName";
			ReportParameterColumn status = (ReportParameterColumn)report.ParameterColumns.Add("Status");
			status.ParameterValues[0].ValueExpression = "60";
			report.GroupColumns.Add("State");
			((ReportOrderColumn)report.OrderColumns.Add("Name")).IsAscending = false;
			return report;
		}

		public static ReportSchemaSummaryFunction Sum(ReportColumn column)
		{
			foreach (ReportSchemaSummaryFunction function in column.Column.DataType.SummaryFunctions)
				if (function.Name == "Sum")
					return function;
			throw new InvalidOperationException("No Sum for " + column.Name);
		}
	}
}

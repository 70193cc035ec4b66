using System;
using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// Provides a report builder for static reports, which cannot be created.
	/// </summary>
	public class StaticReportBuilder : SqlReportBuilder
	{
        protected override string BuildReport(Report report)
        {
            // Publishing always fails for this builder, because PublishReport calls BuildReport
            // first. GetReport is unaffected.
            throw new NotSupportedException("Static reports cannot be created.");
        }
	}
}

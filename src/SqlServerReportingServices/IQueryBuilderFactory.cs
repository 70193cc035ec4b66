using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// Creates the <see cref="QueryBuilder"/> a report builder uses.
	/// </summary>
	public interface IQueryBuilderFactory
	{
		QueryBuilder CreateQueryBuilder(Report report);
	}
}

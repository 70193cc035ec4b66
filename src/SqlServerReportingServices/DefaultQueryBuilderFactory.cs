using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
    /// <summary>
    /// Creates an OBSAVEL.Reporting.Design.QueryBuilder class to use when BuildQuery
    /// is called.
    /// </summary>
    public class DefaultQueryBuilderFactory : IQueryBuilderFactory
    {
        /// <summary>
        /// Creates a new, empty QueryBuilder object.
        /// </summary>
        /// <param name="report">Report being built.</param>
        /// <returns>A new QueryBuilder instance.</returns>
        public QueryBuilder CreateQueryBuilder(Report report)
        {
            // The report argument is ignored, and every call returns a new, empty builder, so no
            // query state is shared between reports.
            return new QueryBuilder();
        }
    }
}

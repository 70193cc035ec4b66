namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// An RDL element that takes sort keys.
	/// </summary>
	public interface IRdlSortableElement
	{
		RdlSortBy AddSortBy(string sortExpression, RdlSortDirection sortDirection);
	}
}

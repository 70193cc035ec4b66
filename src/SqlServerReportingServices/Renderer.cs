namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// How a report is rendered: through the web service or an external proxy process.
	/// </summary>
	public enum Renderer
	{
		Soap,
		Proxy
	}
}

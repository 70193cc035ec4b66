namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Builds and publishes report definitions; named by <see cref="ReportFormat.Builder"/>.
	/// </summary>
	public interface IReportBuilder
	{
		IReport GetReport(string path);

		void PublishReport(Report report, string path);
	}
}

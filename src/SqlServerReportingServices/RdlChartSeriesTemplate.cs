/*
 * Prototype for chart series: Create clones the series element into its container and wraps it,
 * which also indexes the clone's data points.
 */
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlChartSeriesTemplate : RdlElementTemplate
	{
		public RdlChartSeriesTemplate(RdlReport report, XmlElement el) : base(report, el)
        {
        }
		
		//--------------------------------------------------------------------------
		public RdlChartSeries Create()
		{
			return new RdlChartSeries(Report, CreateElement());
		}
	}
}

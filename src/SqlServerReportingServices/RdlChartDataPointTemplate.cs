/*
 * Turns a detached data point element into a prototype. Each Create clones it into its original
 * container and wraps the clone.
 */
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlChartDataPointTemplate : RdlElementTemplate
	{
		public RdlChartDataPointTemplate(RdlReport report, XmlElement el) : base(report, el)
        {
        }
		
		//--------------------------------------------------------------------------
		public RdlChartDataPoint Create()
		{
			return new RdlChartDataPoint(Report, CreateElement());
		}
	}
}

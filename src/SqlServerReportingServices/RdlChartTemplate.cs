/*
 * Prototype for whole charts. Create clones the chart element and wraps it, which detaches the
 * clone's own grouping and series templates. It then overwrites the clone's Name with another
 * unique name from the report.
 */
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlChartTemplate : RdlElementTemplate
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlChartTemplate"/> class.
		/// </summary>
		public RdlChartTemplate(RdlReport report, XmlElement chartEl) : base(report, chartEl)
		{
		}
		
		//--------------------------------------------------------------------------
		public RdlChart Create()
		{
			RdlChart chart;
			
			chart = new RdlChart(Report, CreateElement());
            chart.Name = Report.GetUniqueName();
            
            return chart;
		}
	}
}

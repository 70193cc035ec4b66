/*
 * Wraps a chart series and indexes its data points once, at construction, in document order.
 */
using System.Collections;
using OBSAVEL.Web.UI;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlChartSeries : RdlElement
	{
		/// <summary>
		/// A snapshot of the DataPoint elements present when the series was wrapped; data points
		/// added to the XML later are not in it.
		/// </summary>
		private ArrayList dataPoints = new ArrayList();
		
		public RdlChartSeries(RdlReport report, XmlElement el) : base(report, el)
        {
        	foreach (XmlElement datapointEl in GetNodes("sql:DataPoints/sql:DataPoint"))
				dataPoints.Add((RdlChartDataPoint)GetElement(typeof(RdlChartDataPoint), datapointEl));
        }
        
        //--------------------------------------------------------------------------
        public RdlChartDataPoint GetDataPoint(int i)
        {
        	// The index is zero-based into that snapshot; an index past the end makes ArrayList
        	// throw ArgumentOutOfRangeException.
        	return (RdlChartDataPoint)dataPoints[i];
        }
	}
}

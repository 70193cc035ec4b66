/*
 * Wraps one chart data point, exposing its data label and its data values, which can be set by
 * position or appended.
 */
using OBSAVEL.Web.UI;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlChartDataPoint : RdlElement
	{		
		public RdlChartDataPoint(RdlReport report, XmlElement el) : base(report, el)
        {
        }

        //--------------------------------------------------------------------------
        public string Label
        {
        	get { return GetValue("sql:DataLabel"); }
        	set { SetValue("sql:DataLabel", value); }
        }
        
        //--------------------------------------------------------------------------
        public void SetDataValue(int i, string value)
        {
        	// XPath positions start at 1, so index 0 addresses DataValue[1] and index 2 addresses
        	// DataValue[3].
        	SetValue("sql:DataValues/sql:DataValue[" + (i + 1) + "]/sql:Value", value);
        }
        
        //--------------------------------------------------------------------------
        public void AddDataValue(string value)
        {
        	// Appends rather than replaces: each call adds a new DataValue after those already
        	// present.
        	XmlElement el = AddElement("sql:DataValues/sql:DataValue");
        	SetValue(el, "sql:Value", value);
        }
	}
}

/*
 * Prototype for dynamic chart groupings, used by RdlChart for both category and series groupings.
 */
using System.Xml;
using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlChartDynamicGroupingTemplate : RdlElementTemplate
	{
		public RdlChartDynamicGroupingTemplate(RdlReport report, XmlElement el) : base(report, el)
        {
        	// Removing the inner Grouping before any clone is made means each clone starts without
        	// a grouping name or group expressions. Create then sets a fresh unique name through
        	// the grouping's Name property.
        	RemoveElements("sql:DynamicCategories/sql:Grouping");
		}
		
		//--------------------------------------------------------------------------
		public RdlChartDynamicGrouping Create()
		{
			RdlChartDynamicGrouping grouping;
			
			grouping = new RdlChartDynamicGrouping(Report, CreateElement());
            grouping.Name = Report.GetUniqueName();
            
            return grouping;
		}
	}
}

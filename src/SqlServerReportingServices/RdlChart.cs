/*
 * Wraps a chart element of the report XML, exposing its size and adding category groupings, series
 * groupings and series. The constructor turns three parts of the chart into templates, which
 * detaches them from the chart. The add methods later clone those templates through Create, which
 * appends a copy back into the same container under freshly generated names. Static category and
 * series members are stripped at construction, so the only ones left are those added afterwards
 * through the Add methods.
 */
using System.Web.UI.WebControls;
using OBSAVEL.Web.UI;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlChart : RdlElementWithName
	{
		/// <summary>
		/// Prototype taken from the first CategoryGrouping that contains DynamicCategories.
		/// AddDynamicCategoryGrouping checks it for null and builds the element directly in that
		/// case.
		/// </summary>
		private RdlChartDynamicGroupingTemplate dynamicCategoryTemplate;
		private RdlChartDynamicGroupingTemplate dynamicSeriesTemplate;
		private RdlChartSeriesTemplate seriesTemplate;
		
		public RdlChart(RdlReport report, XmlElement chartEl) : base(report, chartEl)
        {
        	// Building each template detaches its element from the chart, because
        	// RdlElementTemplate's constructor removes it from its parent. Later groupings and
        	// series come from Create or AddElement.
        	dynamicCategoryTemplate = (RdlChartDynamicGroupingTemplate)GetTemplate(typeof(RdlChartDynamicGroupingTemplate), "sql:CategoryGroupings/sql:CategoryGrouping[sql:DynamicCategories]");
        	dynamicSeriesTemplate = (RdlChartDynamicGroupingTemplate)GetTemplate(typeof(RdlChartDynamicGroupingTemplate), "sql:SeriesGroupings/sql:SeriesGrouping[sql:DynamicSeries]");
        	seriesTemplate = (RdlChartSeriesTemplate)GetTemplate(typeof(RdlChartSeriesTemplate), "sql:ChartData/sql:ChartSeries");
        	
        	// Static members found in the source are dropped, so that static categories and series
        	// consist only of those added through AddStaticCategoryGrouping and
        	// AddStaticSeriesGrouping.
        	RemoveElements("sql:CategoryGroupings/sql:CategoryGrouping/sql:StaticCategories");
        	RemoveElements("sql:SeriesGroupings/sql:SeriesGrouping/sql:StaticSeries");
        }
        
        //--------------------------------------------------------------------------
		public Unit Height
        {
        	// Unit.Empty is the default passed when the chart has no Height element; Width below
        	// works the same way.
        	get { return GetUnit("sql:Height", Unit.Empty); }
        	set { SetUnit("sql:Height", value); }
        }
        
        //--------------------------------------------------------------------------
        public Unit Width
        {
            get { return GetUnit("sql:Width", Unit.Empty); }
            set { SetUnit("sql:Width", value); }
        }
        
        //--------------------------------------------------------------------------
        public RdlChartDynamicGrouping AddDynamicCategoryGrouping(string label, params string[] groupings)
        {
			RdlChartDynamicGrouping grouping;
        	
        	// Without a template, a new CategoryGrouping is appended and named here; on the
        	// template path, Create names it instead. Either way, Label and the group expressions
        	// are set afterwards, with one GroupExpression per entry in groupings, in the given
        	// order.
        	if (dynamicCategoryTemplate == null) {
        		grouping = new RdlChartDynamicGrouping(Report, AddElement("sql:CategoryGroupings/sql:CategoryGrouping"));
        		grouping.Name = Report.GetUniqueName();
        	}
        	else
        		grouping = dynamicCategoryTemplate.Create();
        	
        	grouping.Label = label;
        	grouping.AddGroupings(groupings);
        	
        	return grouping;
        }
        
        //--------------------------------------------------------------------------
        public void AddStaticCategoryGrouping(string grouping)
        {
        	// Each call appends a new StaticMember with its label, so calling it twice with the
        	// same text gives two members.
        	XmlElement groupEl = AddElement("sql:CategoryGroupings/sql:CategoryGrouping/sql:StaticCategories/sql:StaticMember");
        	SetValue(groupEl, "sql:Label", grouping);
        }
        
        //--------------------------------------------------------------------------
        public RdlChartDynamicGrouping AddDynamicSeriesGrouping(string label, params string[] groupings)
        {
			RdlChartDynamicGrouping grouping;
        	
        	// This draws on the series template, and it has no fallback when that template is
        	// absent.
        	grouping = dynamicSeriesTemplate.Create();
        	grouping.Label = label;
        	grouping.AddGroupings(groupings);
        	
        	return grouping;
        }

        //--------------------------------------------------------------------------
        public void AddStaticSeriesGrouping(string grouping)
        {
        	// Same shape as AddStaticCategoryGrouping, but under SeriesGroupings. Because the
        	// constructor removed the StaticSeries elements, these are the only static series.
        	XmlElement el = AddElement("sql:SeriesGroupings/sql:SeriesGrouping/sql:StaticSeries/sql:StaticMember");
        	SetValue(el, "sql:Label", grouping);
        }

        //--------------------------------------------------------------------------
        public RdlChartSeries AddSeries(string dataPointValue)
        {
        	return AddSeries(dataPointValue, null);
        }
        
        //--------------------------------------------------------------------------
        public RdlChartSeries AddSeries(string dataPointValue, string seriesLabel)
        {
            // The new series is cloned from the series template and must contain a data point,
            // since GetDataPoint(0) indexes it. The value goes to DataValue[1], because
            // SetDataValue adds one to the index. The label is set only when one is given, so a
            // null label keeps the template's DataLabel.
            RdlChartSeries series = AddSeries();
            RdlChartDataPoint datapoint = series.GetDataPoint(0);
            
            if (seriesLabel != null)
                datapoint.Label = seriesLabel;
            datapoint.SetDataValue(0, dataPointValue);
            
            return series;
        }

        //--------------------------------------------------------------------------
        public RdlChartSeries AddSeries()
        {
			// Each call appends another ChartSeries clone under ChartData.
			return seriesTemplate.Create();
        }
	}
}

/*
 * Prototype for dynamic matrix columns. The constructor removes the template's GroupExpressions
 * before any clone is made, so each column from Create starts with none. A new column needs
 * AddGrouping or GroupingExpression to receive one. Create also names the clone's Textbox
 * uniquely.
 */
using System.Xml;
using OBSAVEL.Render;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Services;
using OBSAVEL.Web.Services;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlMatrixDynamicColumnTemplate : RdlElementTemplate
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlMatrixDynamicColumnTemplate"/> class.
		/// </summary>
		public RdlMatrixDynamicColumnTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
        {
        	RemoveElements("sql:Grouping/sql:GroupExpressions");
        }
        
        //--------------------------------------------------------------------------
        public RdlMatrixDynamicColumn Create()
        {
            RdlMatrixDynamicColumn column;
            
            column = new RdlMatrixDynamicColumn(Report, CreateElement());
            column.Name = Report.GetUniqueName();
            
            return column;
        }
	}
}

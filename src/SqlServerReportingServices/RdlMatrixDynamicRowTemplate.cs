/*
 * Prototype for dynamic matrix rows. Its GroupExpressions are removed once in the constructor, so
 * every row from Create begins without group expressions. Create also gives the clone's Textbox a
 * unique name from the report.
 */
using System.Xml;
using OBSAVEL.Render;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Services;
using OBSAVEL.Web.Services;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlMatrixDynamicRowTemplate : RdlElementTemplate
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlMatrixDynamicRowTemplate"/> class.
		/// </summary>
		public RdlMatrixDynamicRowTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
        {
        	RemoveElements("sql:Grouping/sql:GroupExpressions");
        }
        
        //--------------------------------------------------------------------------
        public RdlMatrixDynamicRow Create()
        {
            RdlMatrixDynamicRow row;
            
            row = new RdlMatrixDynamicRow(Report, CreateElement());
            row.Name = Report.GetUniqueName();
            
            return row;
        }
	}
}

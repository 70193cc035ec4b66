/*
 * Prototype for table columns, built by RdlTable.GetColumnTemplate from the table's first column.
 * Create appends a clone after the columns still in the table and wraps it without renaming it.
 */
using System.Xml;
using OBSAVEL.Render;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Services;
using OBSAVEL.Web.Services;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlTableColumnTemplate : RdlElementTemplate
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlTableColumnTemplate"/> class.
		/// </summary>
		public RdlTableColumnTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
        {
        }
        
        //--------------------------------------------------------------------------
        public RdlTableColumn Create()
        {
            return new RdlTableColumn(Report, CreateElement());
        }
	}
}

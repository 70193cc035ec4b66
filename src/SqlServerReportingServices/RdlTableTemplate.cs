/*
 * Prototype for tables: Create clones the table element into its original container and wraps the
 * clone, setting no further name beyond what CreateElement assigns.
 */
using System.Xml;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlTableTemplate : RdlElementTemplate
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlTableTemplate"/> class.
		/// </summary>
		public RdlTableTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
        {
        }
        
        //--------------------------------------------------------------------------
        public RdlTable Create()
        {
            return new RdlTable(Report, CreateElement());
        }
	}
}

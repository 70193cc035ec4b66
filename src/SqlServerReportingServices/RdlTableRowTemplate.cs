/*
 * Prototype for table rows, built by RdlTable.GetRowTemplate. Create clones the row, first cell
 * included, into the original container. Wrapping the clone then detaches that copied cell as the
 * new row's own cell template.
 */
using System.Xml;
using OBSAVEL.Render;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Services;
using OBSAVEL.Web.Services;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlTableRowTemplate : RdlElementTemplate
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlTableRowTemplate"/> class.
		/// </summary>
		public RdlTableRowTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
        {
        }
        
        //--------------------------------------------------------------------------
        public RdlTableRow Create()
        {
            return new RdlTableRow(Report, CreateElement());
        }
	}
}

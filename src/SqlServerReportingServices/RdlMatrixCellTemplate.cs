/*
 * Prototype for matrix cells. Create clones the template cell into its container and wraps it. It
 * then gives the clone's Textbox a name from Report.GetUniqueName, so the clone does not keep the
 * template's Textbox name.
 */
using System.Xml;
using OBSAVEL.Render;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Services;
using OBSAVEL.Web.Services;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlMatrixCellTemplate : RdlElementTemplate
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlMatrixCellTemplate"/> class.
		/// </summary>
		public RdlMatrixCellTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
        {
        }
        
        //--------------------------------------------------------------------------
        public RdlMatrixCell Create()
        {
            RdlMatrixCell cell;
            
            cell = new RdlMatrixCell(Report, CreateElement());
            cell.Name = Report.GetUniqueName();
            
            return cell;
        }
	}
}

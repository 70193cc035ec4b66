/*
 * Prototype for table cells, built by RdlTableRow from the row's first cell. Create clones that
 * cell into the row's cell container, wraps it and renames its Textbox with a unique name, so
 * successive cells do not share a Textbox name.
 */
using System.Xml;
using OBSAVEL.Render;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Services;
using OBSAVEL.Web.Services;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlTableCellTemplate : RdlElementTemplate
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlTableCellTemplate"/> class.
		/// </summary>
		public RdlTableCellTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
        {
        }
        
        //--------------------------------------------------------------------------
        public RdlTableCell Create()
        {
            RdlTableCell cell;
            
            cell = new RdlTableCell(Report, CreateElement());
            cell.Name = Report.GetUniqueName();
            
            return cell;
        }
	}
}

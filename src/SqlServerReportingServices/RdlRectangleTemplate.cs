/*
 * Prototype for rectangles. Create clones the template element, including everything nested in it,
 * into the original container. Named descendants get names prefixed with the generated name plus
 * an underscore. The rectangle's own Name is then replaced by another unique name.
 */
using System.Xml;
using OBSAVEL.Render;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Services;
using OBSAVEL.Web.Services;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlRectangleTemplate : RdlElementTemplate
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlRectangleTemplate"/> class.
		/// </summary>
		public RdlRectangleTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
        {
        }
        
        //--------------------------------------------------------------------------
        public RdlRectangle Create()
        {
            RdlRectangle rect;
            
            rect = new RdlRectangle(Report, CreateElement());
            rect.Name = Report.GetUniqueName();
            
            return rect;
        }
	}
}

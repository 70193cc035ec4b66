/*
 * Wraps a rectangle report item; beyond the Name it inherits, it exposes nothing of its own.
 */
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlRectangle : RdlElementWithName
	{
		public RdlRectangle(RdlReport report, XmlElement rectangleEl) : base(report, rectangleEl)
        {
        }
	}
}

/*
 * Prototype whose Create clones the template element into its container and wraps the clone as an
 * RdlMatrixRowGrouping, without assigning a new name afterwards.
 */
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlMatrixRowGroupingTemplate : RdlElementTemplate
	{
		public RdlMatrixRowGroupingTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
		{
		}
		
		//--------------------------------------------------------------------------
		public RdlMatrixRowGrouping Create()
		{
			return new RdlMatrixRowGrouping(Report, CreateElement());
        }
	}
}

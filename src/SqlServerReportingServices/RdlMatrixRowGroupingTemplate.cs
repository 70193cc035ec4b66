using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// Creates matrix row groupings from a cloned template.
	/// </summary>
	public class RdlMatrixRowGroupingTemplate : RdlElementTemplate
	{
		public RdlMatrixRowGroupingTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
		{
		}
		
		//--------------------------------------------------------------------------
		public RdlMatrixRowGrouping Create()
		{
			RdlMatrixRowGrouping group;
			
			// No renaming follows; only the names CreateElement produces apply.
			group = new RdlMatrixRowGrouping(Report, CreateElement());
            
            return group;
        }
	}
}

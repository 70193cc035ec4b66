// Stand-in for the report server (SQL Server Reporting Services): ReportService2005.asmx, the 2005 management API.
using System.Web.Services;

namespace ReportServer
{
	/// <summary>The management calls of <see cref="ReportService"/>, in the 2005 namespace.</summary>
	[WebService(Namespace = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
	public class ReportService2005 : ReportService
	{
	}
}

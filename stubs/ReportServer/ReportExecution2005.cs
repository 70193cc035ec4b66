// Stand-in for the report server (SQL Server Reporting Services): ReportExecution2005.asmx, the 2005 API that renders reports in executions.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ReportServer
{
	/// <summary>LoadReport opens an execution that the ExecutionHeader names; the later calls act on the execution that their ExecutionHeader names.</summary>
	[WebService(Namespace = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
	public class ReportExecution2005 : WebService
	{
		public ExecutionHeader ExecutionHeaderValue;
		public ServerInfoHeader ServerInfoHeaderValue = new ServerInfoHeader();

		[WebMethod]
		[SoapHeader("ExecutionHeaderValue", Direction = SoapHeaderDirection.Out)]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlElement("executionInfo")]
		public ExecutionInfo LoadReport(string Report, string HistoryID)
		{
			ExecutionHeaderValue = new ExecutionHeader { ExecutionID = Catalog.OpenSession(null, Report, null) };
			// This stub returns an empty ExecutionInfo and ignores HistoryID, unlike the service,
			// which describes the loaded report and its parameters.
			return new ExecutionInfo();
		}

		[WebMethod]
		[SoapHeader("ExecutionHeaderValue", Direction = SoapHeaderDirection.InOut)]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlElement("executionInfo")]
		public ExecutionInfo SetExecutionParameters(ParameterValue[] Parameters, string ParameterLanguage)
		{
			Catalog.SetParameters(ExecutionID, Parameters);
			return new ExecutionInfo();
		}

		[WebMethod]
		[SoapHeader("ExecutionHeaderValue", Direction = SoapHeaderDirection.InOut)]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlElement("Result", DataType = "base64Binary")]
		public byte[] Render(string Format, string DeviceInfo, out string Extension, out string MimeType, out string Encoding, out Warning[] Warnings, [XmlArrayItem("StreamId")] out string[] StreamIds)
		{
			// Encoding is always utf-8 and Warnings null here, whatever the format, unlike the
			// service, which takes them from the rendering.
			Encoding = "utf-8";
			Warnings = null;
			return Catalog.Render(ExecutionID, Format, DeviceInfo, out MimeType, out Extension, out StreamIds);
		}

		[WebMethod]
		[SoapHeader("ExecutionHeaderValue", Direction = SoapHeaderDirection.InOut)]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlElement("Result", DataType = "base64Binary")]
		public byte[] RenderStream(string Format, string StreamID, string DeviceInfo, out string Encoding, out string MimeType)
		{
			Encoding = null;
			return Catalog.RenderStream(Catalog.SessionPath(ExecutionID), StreamID, out MimeType);
		}

		string ExecutionID
		{
			get { return ExecutionHeaderValue == null ? null : ExecutionHeaderValue.ExecutionID; }
		}
	}
}

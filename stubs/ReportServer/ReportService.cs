// Stand-in for the report server (SQL Server Reporting Services): ReportService.asmx, the 2000 API that manages the catalog and renders reports.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ReportServer
{
	/// <summary>
	/// The calls that the client proxies make, answered from the <see cref="Catalog"/>. Calls that change the
	/// catalog wait under a BatchHeader until ExecuteBatch; every response carries a ServerInfoHeader.
	/// </summary>
	[WebService(Namespace = "http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public class ReportService : WebService
	{
		public ServerInfoHeader ServerInfoHeaderValue = new ServerInfoHeader();
		public BatchHeader BatchHeaderValue;
		public SessionHeader SessionHeaderValue;

		[WebMethod]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlElement("BatchID")]
		public string CreateBatch()
		{
			return Catalog.CreateBatch();
		}

		[WebMethod]
		[SoapHeader("BatchHeaderValue")]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public void CancelBatch()
		{
			Catalog.EndBatch(BatchHeaderValue, false);
		}

		[WebMethod]
		[SoapHeader("BatchHeaderValue")]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public void ExecuteBatch()
		{
			Catalog.EndBatch(BatchHeaderValue, true);
		}

		[WebMethod]
		[SoapHeader("BatchHeaderValue")]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public void DeleteItem(string Item)
		{
			Catalog.Call(BatchHeaderValue, () => Catalog.DeleteItem(Item));
		}

		[WebMethod]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlArray("CatalogItems")]
		public CatalogItem[] ListChildren(string Item, bool Recursive)
		{
			return Catalog.ListChildren(Item, Recursive);
		}

		[WebMethod]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlArray("Values")]
		public Property[] GetProperties(string Item, Property[] Properties)
		{
			// This stub ignores the Properties argument, unlike the service, which returns only
			// the properties named in it.
			return Catalog.GetProperties(Item);
		}

		[WebMethod]
		[SoapHeader("BatchHeaderValue")]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public void SetProperties(string Item, Property[] Properties)
		{
			Catalog.Call(BatchHeaderValue, () => Catalog.SetProperties(Item, Properties));
		}

		[WebMethod]
		[SoapHeader("BatchHeaderValue")]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public void CreateFolder(string Folder, string Parent, Property[] Properties)
		{
			// CreateFolder, CreateReport and CreateDataSource drop their Properties here, and
			// CreateDataSource its Definition too, unlike the service, which stores them with the
			// item.
			Catalog.Call(BatchHeaderValue, () => Catalog.CreateFolder(Folder, Parent));
		}

		[WebMethod]
		[SoapHeader("BatchHeaderValue")]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlArray("Warnings")]
		public Warning[] CreateReport(string Report, string Parent, bool Overwrite, [XmlElement(DataType = "base64Binary")] byte[] Definition, Property[] Properties)
		{
			Catalog.Call(BatchHeaderValue, () => Catalog.CreateReport(Report, Parent, Overwrite, Definition));
			return null;
		}

		[WebMethod]
		[SoapHeader("BatchHeaderValue")]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public void CreateDataSource(string DataSource, string Parent, bool Overwrite, DataSourceDefinition Definition, Property[] Properties)
		{
			Catalog.Call(BatchHeaderValue, () => Catalog.CreateDataSource(DataSource, Parent, Overwrite));
		}

		[WebMethod]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlArray("Items")]
		public CatalogItem[] FindItems(string Folder, BooleanOperatorEnum BooleanOperator, SearchCondition[] Conditions)
		{
			// BooleanOperator is ignored here, unlike the service, which joins the conditions with
			// it.
			return Catalog.FindItems(Folder, Conditions);
		}

		[WebMethod]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlElement("Definition", DataType = "base64Binary")]
		public byte[] GetReportDefinition(string Report)
		{
			return Catalog.GetReportDefinition(Report);
		}

		[WebMethod]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlArray("Parameters")]
		public ReportParameter[] GetReportParameters(string Report, string HistoryID, bool ForRendering, ParameterValue[] Values, DataSourceCredentials[] Credentials)
		{
			return Catalog.GetReportParameters(Report, Values);
		}

		/// <summary>Renders in the session that the SessionHeader names, or in a new one, which the SessionHeader sent back names.</summary>
		[WebMethod]
		[SoapHeader("SessionHeaderValue", Direction = SoapHeaderDirection.InOut)]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlElement("Result", DataType = "base64Binary")]
		public byte[] Render(string Report, string Format, string HistoryID, string DeviceInfo, ParameterValue[] Parameters, DataSourceCredentials[] Credentials, string ShowHideToggle,
			out string Encoding, out string MimeType, out ParameterValue[] ParametersUsed, out Warning[] Warnings, [XmlArrayItem("StreamId")] out string[] StreamIds)
		{
			string sessionId = Catalog.OpenSession(SessionHeaderValue == null ? null : SessionHeaderValue.SessionId, Report, Parameters);
			SessionHeaderValue = new SessionHeader { SessionId = sessionId };
			string extension;
			Encoding = "utf-8";
			// ParametersUsed echoes the request here, unlike the service, which returns the values
			// the rendering actually used.
			ParametersUsed = Parameters;
			Warnings = null;
			return Catalog.Render(sessionId, Format, DeviceInfo, out MimeType, out extension, out StreamIds);
		}

		[WebMethod]
		[SoapHeader("SessionHeaderValue", Direction = SoapHeaderDirection.InOut)]
		[SoapHeader("ServerInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[return: XmlElement("Result", DataType = "base64Binary")]
		public byte[] RenderStream(string Report, string Format, string StreamID, string HistoryID, string DeviceInfo, ParameterValue[] Parameters, out string Encoding, out string MimeType)
		{
			Encoding = null;
			return Catalog.RenderStream(Report, StreamID, out MimeType);
		}
	}
}

/*
 * Adapts the report server's catalog web service and its execution web service to the
 * ReportingServiceAdapter contract. Catalog calls (create, delete, properties, folders, data
 * sources, parameters, downloads) each get a proxy from GetReportingService. While
 * CreateTransaction has opened a batch, that method returns the one batched proxy, until Commit
 * executes the batch or Rollback cancels it. Rendering uses a separate execution proxy.
 * RenderReport stores the server's execution ID in SessionId, and RenderResource reuses that ID to
 * fetch each extra stream. SessionId is the only state written by serialization, so a deserialized
 * adapter can keep fetching streams from the same execution.
 */
namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	using System;
	using System.Runtime.Serialization;
	using System.Collections;
	using System.Collections.Generic;
	using System.Text;
	using OBSAVEL.Reporting;
	
	using ReportService2008Proxy = OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ReportingService;
	using ExecService = OBSAVEL.Reporting.SqlServerReportingServices.ReportExecutionService2008.ReportExecutionService;
	
	[Serializable]
	class ReportingServiceAdapter2008 : ReportingServiceAdapter, ISerializable
	{
		/// <summary>
		/// Set only by CreateTransaction and cleared by Commit and Rollback; while it is non-null,
		/// every catalog call goes through this proxy and so joins the open batch.
		/// </summary>
		private ReportService2008Proxy transactedService;
        
		public ReportingServiceAdapter2008()
		{
		}
		
		/// <summary>
		/// Outside a batch this builds a new proxy on every call, so no headers carry over between
		/// calls; the configured URL is applied only when one is set.
		/// </summary>
		private ReportService2008Proxy GetReportingService()
		{
			if (this.transactedService != null) return this.transactedService;
			ReportService2008Proxy service = new ReportService2008Proxy();
			service.Credentials = this.Credentials;
			if (this.ServiceUrl!=null) service.Url = this.ServiceUrl;
			service.ServerInfoHeaderValue = new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ServerInfoHeader();
			service.Timeout = this.ServiceTimeout;
			return service;
		}
		
		private ExecService GetReportExecutionService()
		{
			ExecService service = new ExecService();
			service.Credentials = this.Credentials;
			// The execution calls need their own URL, so a missing ExecutionServiceUrl is an error.
			if (!string.IsNullOrEmpty(this.ExecutionServiceUrl))
				service.Url = this.ExecutionServiceUrl;
			else
				throw new ApplicationException("The executionUrl value must be set in the configuration file for Sql Reporting Services 2008");
			// The header must exist because RenderReport and RenderResource write the execution ID
			// into it, and RenderReport reads the ID back after rendering.
			service.ExecutionHeaderValue = new OBSAVEL.Reporting.SqlServerReportingServices.ReportExecutionService2008.ExecutionHeader();
			service.Timeout = this.ServiceTimeout;
			return service;
		}
		
		/// <summary>
		/// Overwrites any existing report at the path, sends the RDL as UTF-8 bytes and attaches no
		/// properties.
		/// </summary>
		public override void CreateReport(string path, string rdl)
		{
			string resolvedPath = ReportingServiceUtil.ResolvePath(path);
			// The path must contain a '/', or LastIndexOf gives -1 and the parent Substring
			// throws; "/Sales/Q1" gives name "Q1" and parent "/Sales", and "/Q1" gives parent "/".
			int pos = resolvedPath.LastIndexOf('/');
			string name = resolvedPath.Substring(pos + 1);
			string parentPath = pos == 0 ? "/" : resolvedPath.Substring(0, pos);
			ReportService2008Proxy service = GetReportingService();
			service.CreateReport(name, parentPath, true, System.Text.Encoding.UTF8.GetBytes(rdl), new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.Property[0]);
		}

		/// <summary>
		/// The parameters must be the List of execution ParameterValue built by
		/// NewParameterValueList and NewParameterValue, or the cast throws InvalidCastException.
		/// </summary>
		public override SqlRenderedReport RenderReport(string path, IList parameters, SqlOutputFormat format, TimeSample timer)
		{
			string deviceInformation = format.DeviceInfo;
			string encoding;
			string mimeType;
			string extension;
			string[] streamIDs = null;
			OBSAVEL.Reporting.SqlServerReportingServices.ReportExecutionService2008.Warning[] warnings;
			
			ExecService execService = this.GetReportExecutionService();
			OBSAVEL.Reporting.SqlServerReportingServices.ReportExecutionService2008.ParameterValue[] parameterValues = ((List<OBSAVEL.Reporting.SqlServerReportingServices.ReportExecutionService2008.ParameterValue>)parameters).ToArray();

			// The execution of the session, if any, is reused; else the report is loaded. Either
			// way the parameters are set after, because SetExecutionParameters acts on that execution.
			OBSAVEL.Reporting.SqlServerReportingServices.ReportExecutionService2008.ExecutionInfo info = null;
			if (SessionId!=null) execService.ExecutionHeaderValue.ExecutionID = SessionId;
			else info = execService.LoadReport(path, null);
			execService.SetExecutionParameters(parameterValues, null);
			
			// Render returns the main output; streamIDs names the extra streams, such as images,
			// that the output refers to and that must be fetched separately.
			byte[] contents = execService.Render(format.RenderingExtension, deviceInformation, out extension, out mimeType, out encoding, out warnings, out streamIDs);
			
			// The ID is stored after rendering so that RenderResource, and later renders on this
			// adapter, target the same execution.
			SessionId = execService.ExecutionHeaderValue.ExecutionID;
			
			// For example, two streams give Steps = 3, so the sample is recorded only after Done
			// has been called three times. streamIDs is read here without a null check.
			if (timer!=null) timer.Steps = 1 + streamIDs.Length; // One for ourselves and one for each stream
			
			// The version comes from the execution proxy's server info header after the render
			// call.
			this.ServiceVersion = ReportingServiceAdapter.GetServiceVersion(execService.ServerInfoHeaderValue.ReportServerVersionNumber);
			
			SqlRenderedReport report = new SqlRenderedReport(this.ServiceVersion, new System.IO.MemoryStream(contents), contents.LongLength, mimeType, timer);
			// Each resource holds this adapter, so fetching it later goes through RenderResource
			// with this SessionId.
			foreach(string streamId in streamIDs)
				report.Resources.Add(new SqlReportResource(path, parameters, format, streamId, timer, this));
			return report;
		}
		
		/// <summary>
		/// Fetches one stream of the execution named by SessionId, so RenderReport must run first
		/// on this adapter, or on one deserialized from it.
		/// </summary>
		public override void RenderResource(string path, IList parameters, SqlOutputFormat format, string resourceId, out string mimeType, out byte[] contents)
		{
			string encoding;
			ExecService execService = this.GetReportExecutionService();
			execService.ExecutionHeaderValue.ExecutionID = SessionId;
			
			//Render the report
			contents = execService.RenderStream(format.RenderingExtension, resourceId, format.DeviceInfo, out encoding, out mimeType);
		}
		
		public override IList NewParameterValueList()
		{
			return new List<OBSAVEL.Reporting.SqlServerReportingServices.ReportExecutionService2008.ParameterValue>();
		}
		
		/// <summary>
		/// The value is sent as its ToString text; for example 5 becomes "5", and null stays null.
		/// </summary>
		public override object NewParameterValue(string name, object value)
		{
			OBSAVEL.Reporting.SqlServerReportingServices.ReportExecutionService2008.ParameterValue p = new OBSAVEL.Reporting.SqlServerReportingServices.ReportExecutionService2008.ParameterValue();
			p.Name = name;
			p.Value = value==null ? null : value.ToString();
			return p;
		}
		
		/// <summary>
		/// The indexer is used instead of Add, so if a property name repeats, the later value wins
		/// rather than throwing.
		/// </summary>
		public override IDictionary<string, string> GetProperties(string path)
		{
			ReportService2008Proxy service = GetReportingService();
			OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.Property[] cmproperties = service.GetProperties(path, null);
			Dictionary<string, string> properties = new Dictionary<string, string>(cmproperties.Length);
			foreach(OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.Property p in cmproperties)
				properties[p.Name] = p.Value;
			return properties;
		}
		
		/// <summary>
		/// Copies the pairs into the array in the dictionary's enumeration order. An empty
		/// dictionary sends an empty array.
		/// </summary>
		public override void SetProperties(string path, IDictionary<string, string> properties)
		{
			OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.Property[] cmproperties = new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.Property[properties.Count];
			int i = 0;
			foreach(KeyValuePair<string, string> e in properties)
			{
				OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.Property p = new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.Property();
				p.Name = e.Key;
				p.Value = e.Value;
				cmproperties[i++] = p;
			}			
			ReportService2008Proxy service = GetReportingService();
			service.SetProperties(path, cmproperties);
		}
		
		/// <summary>
		/// Splits the path at its last '/' ("/Sales/Q1" gives parent "/Sales" and name "Q1") and
		/// deletes only when FindItems under the parent matches that name. A missing item is a
		/// no-op. A path with no '/' makes Substring throw ArgumentOutOfRangeException.
		/// </summary>
		public override void DeleteItem(string path)
		{
			ReportService2008Proxy service = GetReportingService();
			string parentPath = path.Substring(0, path.LastIndexOf("/"));
			string name = path.Substring(path.LastIndexOf("/") + 1);
			OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.CatalogItem[] report = service.FindItems(parentPath, OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.BooleanOperatorEnum.Or,
				new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.SearchCondition[] { new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.SearchCondition()
					{ Condition = OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ConditionEnum.Equals, ConditionSpecified = true, Name = "Name", Value = name } });
			if (report!=null && report.Length>0) service.DeleteItem(path);
		}
		
		/// <summary>
		/// With paramsToRefresh null, this builds new SqlReportParameter objects from the server's
		/// definitions. Otherwise it sends the current values so the server re-evaluates them, then
		/// updates the matching existing objects in place. In both modes it returns the parameters
		/// it handled, in the server's order.
		/// </summary>
		public override List<SqlReportParameter> GetReportParameters(SqlReport report, ReportParameterList paramsToRefresh)
		{
			ReportService2008Proxy service = GetReportingService();
			
			OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ParameterValue[] paramsToRefreshOrNull = null;
			if (paramsToRefresh != null)
			{
				paramsToRefreshOrNull = new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ParameterValue[paramsToRefresh.Count];
				for(int i = 0; i < paramsToRefresh.Count; i++)
				{
					IReportParameter x = paramsToRefresh[i];
					paramsToRefreshOrNull[i] = new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ParameterValue();
					paramsToRefreshOrNull[i].Label = x.Label;
					paramsToRefreshOrNull[i].Name = x.Name;
					object v = x.Value.Value;
					paramsToRefreshOrNull[i].Value = v==null ? null : v.ToString();
				}
			}
			
			OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ReportParameter[] serviceParams = 
				service.GetReportParameters(report.Path, null, true, paramsToRefreshOrNull, null);
			List<SqlReportParameter> paramList = new List<SqlReportParameter>();
			foreach(OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ReportParameter p in serviceParams)
			{
				SqlReportParameter r;
				if (paramsToRefresh == null)
				{
					r = new SqlReportParameter(report);
					r.Name = p.Name;
					r.Label = p.Prompt;
					r.Nullable = p.Nullable;
					// Required unless both blank and null are allowed; for example, AllowBlank
					// true with Nullable false still counts as required.
					r.IsRequired = !p.AllowBlank || !p.Nullable;
					r.IsMultiValued = p.MultiValue;
					// A query-based list counts even when it returned no values yet.
					r.UseValidValues = (p.ValidValues != null && p.ValidValues.Length > 0) || p.ValidValuesQueryBased;
					switch(p.Type)
					{
						case OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ParameterTypeEnum.Boolean: r.Type = typeof(bool); break;
						case OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ParameterTypeEnum.DateTime: r.Type = typeof(DateTime); break;
						case OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ParameterTypeEnum.Float: r.Type = typeof(float); break;
						case OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ParameterTypeEnum.Integer: r.Type = typeof(int); break;
						case OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ParameterTypeEnum.String: r.Type = typeof(string); break;
						// Any type outside these five throws, and no list is returned.
						default: throw new ApplicationException("Unknown type: " + p.Type);
					}
					if (p.Dependencies != null)
						foreach(string dependencyName in p.Dependencies)
						{
							// Only parameters already added to paramList are searched, so a
							// dependency name with no earlier match adds null to Dependencies.
							SqlReportParameter dependency = paramList.Find(i => i.Name == dependencyName);
							r.Dependencies.Add(dependency);
						}
					if (p.ValidValues != null)
						foreach(OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ValidValue v in p.ValidValues)
							r.ValidValues.Add(v.Label, v.Value);
					if (p.DefaultValues != null)
						foreach(string defaultValue in p.DefaultValues)
							r.Values.Add(null, defaultValue);
				}
				else
				{
					// A parameter whose lookup yields null is skipped and left out of the returned
					// list.
					r = (SqlReportParameter)paramsToRefresh[p.Name];
					if (r == null) continue;
					r.ValidValues.Clear();
					if (p.ValidValues != null)
						foreach(OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ValidValue v in p.ValidValues)
							r.ValidValues.Add(v.Label, v.Value);
					else if (r.Dependencies.Count > 0)
					{
						r.Value = new ReportParameterValue(null);
						r.Values.Clear();
						if (p.DefaultValues != null)
							foreach(string defaultValue in p.DefaultValues)
								r.Values.Add(null, defaultValue);
					}
				}
				// Set in both modes, so every returned parameter reflects the server's latest
				// state.
				r.HasOutstandingDependencies = p.State == OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ParameterStateEnum.HasOutstandingDependencies;

				paramList.Add(r);
			}
			return paramList;
		}
		
		/// <summary>
		/// Walks the path from the root and creates each missing segment. For "/A/B" it lists "/",
		/// creates A if absent, then lists "/A" and creates B if absent. The input must start with
		/// '/', because Substring(1) drops the first character. The returned log holds one line per
		/// created folder.
		/// </summary>
		public override List<string> EnsureFolder(string folderPath)
		{
			ReportService2008Proxy service = GetReportingService();
			
			List<string> log = new List<string>();
			
			string parentPath = "/";
			string[] path = folderPath.Substring(1).Split('/');
			foreach(string name in path)
			{
				// The name match ignores case and accepts any kind of child, so an existing item
				// of another type with that name also stops creation.
				OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.CatalogItem[] children = service.ListChildren(parentPath, false);
				bool exists = false;
				foreach(OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.CatalogItem c in children)
					if (String.Compare(c.Name, name, true) == 0)
					{
						exists = true;
						break;
					}

				if (!exists)
				{
                    log.Add(String.Format("Creating sql report folder: {0}/{1}", parentPath, name));
					service.CreateFolder(name, parentPath, new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.Property[0]);
				}
				// Avoids a double slash under the root: "/" plus "A" gives "/A", not "//A".
				if (parentPath.Length == 1) parentPath = "/" + name;
				else parentPath = parentPath + "/" + name;
			}
			return log;
		}
		
		/// <summary>
		/// A non-empty userName makes the server store those credentials, marked as non-Windows;
		/// otherwise no credentials are used. An existing data source is overwritten.
		/// </summary>
		public override void CreateDataSource(string name, string path, string userName, string password, string extension, string connectionString)
		{
			ReportService2008Proxy service = GetReportingService();
			OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.DataSourceDefinition def 
				= new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.DataSourceDefinition();
			if (!string.IsNullOrEmpty(userName))
			{
				def.CredentialRetrieval = OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.CredentialRetrievalEnum.Store;
				def.UserName = userName;
				def.Password = password;
				def.WindowsCredentials = false;
			}
			else
			{
				def.CredentialRetrieval = OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.CredentialRetrievalEnum.None;
			}
			def.Extension = extension;
			def.ConnectString = connectionString;
			
			service.CreateDataSource(name, path, true, def, new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.Property[0]);
		}
		
		/// <summary>
		/// Unlike the other overload, the caller gives the parent path, title, overwrite flag and
		/// raw definition bytes directly.
		/// </summary>
		public override void CreateReport(string title, string path, bool overWrite, byte[] reportDefinition)
		{
			ReportService2008Proxy service = GetReportingService();
			service.CreateReport(title, path, overWrite, reportDefinition, new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.Property[0]);
		}
		
		/// <summary>
		/// FindItems with no conditions returns the items under path; only reports are kept, and
		/// each costs one more GetReportDefinition call. A null result gives an empty list.
		/// </summary>
		public override List<DownloadedReport> DownloadReport(string path)
		{
			List<DownloadedReport> downloadedReports = new List<DownloadedReport>();
			
			ReportService2008Proxy service = GetReportingService();
			OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.CatalogItem[] items 
				= service.FindItems(path, OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.BooleanOperatorEnum.Or, new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.SearchCondition[0]);
			if (items != null)
			{
				foreach (OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.CatalogItem item in items)
				{
					if (item.Type != OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.ItemTypeEnum.Report)
						continue;
					byte[]  reportDef = service.GetReportDefinition(item.Path);
					downloadedReports.Add(new DownloadedReport(item.Name, reportDef));
				}
			}
			return downloadedReports;
		}
		
		/// <summary>
		/// If a batch is already open, GetReportingService returns the same proxy and its header is
		/// replaced by the new batch ID.
		/// </summary>
		internal override void CreateTransaction()
		{
			ReportService2008Proxy service = GetReportingService();
			OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.BatchHeader header = new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.BatchHeader();
			header.BatchID = service.CreateBatch();
			service.BatchHeaderValue = header;
			this.transactedService = service;
		}
		
		/// <summary>
		/// Cancels the open batch, if any, and drops the proxy so that later calls get fresh,
		/// unbatched proxies; without a batch this only clears the field.
		/// </summary>
		public override void Rollback()
		{
			if (this.transactedService != null && this.transactedService.BatchHeaderValue!=null)
			{
				this.transactedService.CancelBatch();
				this.transactedService.BatchHeaderValue = null;
			}
			this.transactedService = null;
		}
		
		/// <summary>
		/// Executes the queued batch and drops the proxy in the same way as Rollback.
		/// </summary>
		public override void Commit()
		{
			if (this.transactedService != null && this.transactedService.BatchHeaderValue!=null)
			{
				this.transactedService.ExecuteBatch();
				this.transactedService.BatchHeaderValue = null;
			}
			this.transactedService = null;
		}
		
		/// <summary>
		/// Checks the connection with a round trip that creates a batch and cancels it at once; any
		/// failure surfaces as the proxy's exception.
		/// </summary>
		public override void TestConnection()
		{
			ReportService2008Proxy service = GetReportingService();
			OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.BatchHeader header = new OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008.BatchHeader();
			header.BatchID = service.CreateBatch();
			service.BatchHeaderValue = header;
			service.CancelBatch();
		}
		
		// DESERIALIZE
		public ReportingServiceAdapter2008(SerializationInfo info, StreamingContext context)
		{
			// Reads the same "sessionId" key that GetObjectData writes, decoding it from XML.
			this.SessionId = (string) OBSAVEL.Util.SerializationUtil.DeserializeXml(info.GetString("sessionId"), typeof(string));
		}
		
		// SERIALIZE
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// SessionId is XML-encoded before it is stored.
			info.AddValue("sessionId", OBSAVEL.Util.SerializationUtil.SerializeXml(this.SessionId));
		}
	}
}

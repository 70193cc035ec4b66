/*
 * Adapts the abstract Report Server operations to the SOAP `ReportingService` proxy. Every
 * operation obtains its proxy from `GetReportingService`, which hands back the shared batched
 * proxy while a transaction is open and otherwise builds a fresh one from the adapter's URL,
 * credential and timeout settings. `RenderReport` stores the session header the server returns,
 * and `RenderResource` later sends that same header back, so resources must be rendered on the
 * adapter that rendered their report. `CreateTransaction` opens a server batch that `Commit`
 * executes or `Rollback` cancels. Only the session header survives serialization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Services.Protocols;
using System.Runtime.Serialization;

using OBSAVEL.Util;

using OBSAVEL.Reporting.SqlServerReportingServices.ReportService;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// Selected by the base class `Create(string)` when the configured version is "2000" or empty;
	/// that value covers both 2000 and 2005 servers.
	/// </summary>
	[Serializable]
	internal class ReportingServiceAdapter2000: ReportingServiceAdapter, ISerializable
	{
        /// <summary>
        /// Session header captured after the last `RenderReport` and replayed by `RenderResource`;
        /// it is also the only state written by `GetObjectData`.
        /// </summary>
        private SessionHeader session;
        /// <summary>
        /// Non-null only between `CreateTransaction` and `Commit` or `Rollback`; while set, every
        /// operation goes through this proxy and joins its batch.
        /// </summary>
        private OBSAVEL.Reporting.SqlServerReportingServices.ReportService.ReportingService transactedService;

        public ReportingServiceAdapter2000()
		{
		}

        /// <summary>
        /// Returning the transacted proxy here is what puts all calls made during a transaction
        /// into one batch; outside a transaction each call gets its own proxy.
        /// </summary>
        private ReportingService GetReportingService()
        {
            // Settings are applied only when a new proxy is built, so changing `ServiceUrl`,
            // `Credentials` or `ServiceTimeout` after `CreateTransaction` does not affect the
            // batched proxy.
            if (transactedService != null)
                return transactedService;

            ReportingService service = new ReportingService();
            service.Credentials = Credentials;
            // Only a non-null value replaces the proxy's own default URL; `ServiceUrl` falls back
            // to the configured URL when no explicit one was set.
            if (ServiceUrl != null)
                service.Url = ServiceUrl;
            // An empty server-info header is attached so that `RenderReport` can read
            // `ReportServerVersionNumber` from it after the call.
            service.ServerInfoHeaderValue = new ServerInfoHeader();
            service.Timeout = ServiceTimeout;

            return service;
        }

        public override void CreateReport(string path, string rdl)
        {
            path = ReportingServiceUtil.ResolvePath(path);
            // The part after the last '/' is the item name and the part before it is the parent
            // folder. "/Sales/Q1" gives "Q1" in "/Sales", and a root item such as "/Q1" gives "/".
            int i = path.LastIndexOf('/');
            string name = path.Substring(i + 1);
            string folder = i == 0 ? "/" : path.Substring(0, i);
            // The report is created with overwrite set to true, so an existing report at the same
            // path is replaced, and the RDL text is sent as UTF-8 bytes.
            ReportingService service = GetReportingService();
            Warning[] warnings =
                service.CreateReport(name, folder, true,
                    Encoding.UTF8.GetBytes(rdl),
                    new Property[0]);
        }

	    public override SqlRenderedReport RenderReport(
			string path, IList parameters, SqlOutputFormat format,
			TimeSample timer)
		{
            string encoding, mimeType;
            ParameterValue[] exParams;
            Warning[] warnings;
            string[] resourceIds;

            ReportingService reportingService = GetReportingService();
            // A session id set by the caller or left by an earlier render is sent so the server
            // can reuse that session.
            if (SessionId != null)
            {
                reportingService.SessionHeaderValue = new SessionHeader();
                reportingService.SessionHeaderValue.SessionId = SessionId;
            }

            // The cast holds for lists from `NewParameterValueList`, which always creates a
            // `List<ParameterValue>`.
            ParameterValue[] myParams = ((List<ParameterValue>)parameters).ToArray();

            byte[] content = reportingService.Render(
                path, format.RenderingExtension, null, format.DeviceInfo,
                myParams, null, null, out encoding, out mimeType, out exParams,
                out warnings, out resourceIds);

            // The returned header and its id are kept so later resource renders and renders on
            // this adapter share the same server session.
            this.session = reportingService.SessionHeaderValue;
            this.SessionId = session.SessionId;
            // One timer step covers the main render and one more each embedded resource; three
            // images give 1 + 3 = 4 steps.
            if (timer != null)
                timer.Steps = 1 + resourceIds.Length;
			
            // The first four-part number found in the header text becomes the version, or null
            // when none matches.
            this.ServiceVersion = ReportingServiceAdapter.GetServiceVersion(
                reportingService.ServerInfoHeaderValue.ReportServerVersionNumber);

            SqlRenderedReport renderedReport =
                new SqlRenderedReport(
                    ServiceVersion,
                    new MemoryStream(content),
                    content.LongLength, mimeType, timer);

            // Resources are not fetched here; each `SqlReportResource` keeps this adapter together
            // with the path, parameters and format so it can call `RenderResource` later.
            foreach (string id in resourceIds)
            {
                renderedReport.Resources.Add(
                    new SqlReportResource(
                        path, parameters, format, id, timer, this));
            }
            return renderedReport;
		}

	    public override void RenderResource(string path, IList parameters, 
            SqlOutputFormat format, string resourceId,
			out string mimeType, out byte[] contents)
		{
            string encoding;

            ReportingService reportingService = GetReportingService();
            // Replays the session saved by `RenderReport` so the stream id refers to the rendering
            // done in that session.
            reportingService.SessionHeaderValue = session;
            contents = reportingService.RenderStream(
                path, format.RenderingExtension, resourceId,
                null, format.DeviceInfo, ((List<ParameterValue>)parameters).ToArray(),
                out encoding, out mimeType);
		}

	    public override IList NewParameterValueList()
		{
			return new List<ParameterValue>();
		}

        public override object NewParameterValue(string name, object value)
        {
            ParameterValue parameterValue = new ParameterValue();
            parameterValue.Name = name;
            // Values travel to the server as strings; null stays null instead of becoming an empty
            // string.
            parameterValue.Value = value == null ? null : value.ToString();
            return parameterValue;
        }

        public override IDictionary<string, string> GetProperties(string path)
        {
            ReportingService reportingService = GetReportingService();
            Property[] properties = reportingService.GetProperties(path, null);

            Dictionary<string, string> propertiesMap =
                new Dictionary<string, string>(properties.Length);
            // The indexer is used, so if two properties share a name the later one wins rather
            // than throwing.
            foreach (Property property in properties)
                propertiesMap[property.Name] = property.Value;

            return propertiesMap;
        }

        public override void SetProperties(string path, IDictionary<string, string> properties)
        {
            Property[] localProperties = new Property[properties.Count];
            int i = 0;
            // Each pair is copied into the array in the dictionary's enumeration order; an empty
            // dictionary sends an empty array.
            foreach (KeyValuePair<string, string> pair in properties)
            {
                Property localProperty = new Property();
                localProperty.Name = pair.Key;
                localProperty.Value = pair.Value;
                localProperties[i++] = localProperty;
            }
            ReportingService reportingService = GetReportingService();
            reportingService.SetProperties(path, localProperties);
        }

        public override void DeleteItem(string path)
        {
            ReportingService reportingService = GetReportingService();

            // "/Sales/Q1" is split into parent "/Sales" and name "Q1" so the parent can be
            // searched for an item of that exact name.
            string folder = path.Substring(0, path.LastIndexOf("/"));
            string name = path.Substring(path.LastIndexOf("/") + 1);
            CatalogItem[] catalogItems = reportingService.FindItems(
                folder, BooleanOperatorEnum.Or,
                new SearchCondition[] {
                    new SearchCondition() {
                        Condition = ConditionEnum.Equals,
                        ConditionSpecified = true,
                        Name = "Name",
                        Value = name
                    }
                });
            // Deleting only when the search finds a match is what makes a missing item a no-op
            // instead of a server error.
            if (catalogItems != null && catalogItems.Length > 0)
                reportingService.DeleteItem(path);
        }

        public override List<SqlReportParameter> GetReportParameters(
			SqlReport report, ReportParameterList paramsToRefresh)
        {
            ReportingService reportingService = GetReportingService();
            ParameterValue[] parameters = null;
            // When refreshing, the current values are sent so the server can compute valid values
            // and defaults for parameters that depend on them.
            if (paramsToRefresh != null)
            {
                parameters = new ParameterValue[paramsToRefresh.Count];
                for (int i=0; i<paramsToRefresh.Count; i++)
                {
                    IReportParameter param = paramsToRefresh[i];
                    parameters[i] = new ParameterValue();
                    parameters[i].Label = param.Label;
                    parameters[i].Name = param.Name;
                    // The parameter's current value object is converted with `ToString`; a null
                    // value is sent as null.
                    object oValue = param.Value.Value;
                    parameters[i].Value = oValue == null ? null : oValue.ToString();
                }
            }
            // Passing true asks the server for the parameter set as it would be used for
            // rendering, with the supplied values applied.
            ReportParameter[] serviceParams = reportingService.GetReportParameters(
				report.Path, null, true, parameters, null);
            
            List<SqlReportParameter> reportParams = new List<SqlReportParameter>();
            foreach (ReportParameter serviceParam in serviceParams)
            {
                SqlReportParameter reportParam;
                // Without a refresh list, new `SqlReportParameter` objects are built from the
                // server's definitions; with one, the caller's existing objects are updated in
                // place.
                if (paramsToRefresh == null)
                {
                    reportParam = new SqlReportParameter(report);
                    reportParam.Name = serviceParam.Name;
                    reportParam.Label = serviceParam.Prompt;
                    reportParam.Nullable = serviceParam.Nullable;
                    // Required unless both blank and null are allowed: AllowBlank true and
                    // Nullable true give false, and any false flag gives true.
                    reportParam.IsRequired = !serviceParam.AllowBlank || !serviceParam.Nullable;
                    reportParam.IsMultiValued = serviceParam.MultiValue;
                    // Valid values are used when the server lists fixed ones or computes them from
                    // a query.
                    reportParam.UseValidValues = 
                        (serviceParam.ValidValues != null &&
                         serviceParam.ValidValues.Length > 0) ||
                        serviceParam.ValidValuesQueryBased;

                    // Only five server types map to CLR types; any other type stops the whole call
                    // with an exception.
                    switch (serviceParam.Type)
                    {
                        case ParameterTypeEnum.Boolean:
                            reportParam.Type = typeof(bool);
                            break;
                        case ParameterTypeEnum.DateTime:
                            reportParam.Type = typeof(DateTime);
                            break;
                        case ParameterTypeEnum.Float:
                            reportParam.Type = typeof(float);
                            break;
                        case ParameterTypeEnum.Integer:
                            reportParam.Type = typeof(int);
                            break;
                        case ParameterTypeEnum.String:
                            reportParam.Type = typeof(string);
                            break;
                        default:
                            throw new ApplicationException("Unknown type: " + serviceParam.Type);
                    }

                    // Dependencies are matched by name against the parameters already added to
                    // `reportParams` in this call, in the order the server returned them.
                    if (serviceParam.Dependencies != null)
                    {
                        foreach (string dependencyName in serviceParam.Dependencies)
                        {
                            SqlReportParameter dependency =
                                reportParams.Find(i => i.Name == dependencyName);

                            reportParam.Dependencies.Add(dependency);
                        }
                    }

                    if (serviceParam.ValidValues != null)
                        foreach (ValidValue validValue in serviceParam.ValidValues)
                        {
                            reportParam.ValidValues.Add(validValue.Label, validValue.Value);
                        }
                    if (serviceParam.DefaultValues != null)
                        foreach (String defaultValue in serviceParam.DefaultValues)
                        {
                            // Defaults are added without labels; the label slot is null.
                            reportParam.Values.Add(null, defaultValue);
                        }
                }
                else
                {
                    // Server parameters absent from the refresh list are skipped and do not appear
                    // in the result.
                    reportParam = (SqlReportParameter) paramsToRefresh[serviceParam.Name];
                    if (reportParam == null) continue;
                    // Valid values are always cleared first so stale choices from an earlier
                    // refresh do not remain.
                    reportParam.ValidValues.Clear();
                    if (serviceParam.ValidValues != null)
                    {
                        foreach (ValidValue validValue in serviceParam.ValidValues)
                        {
                            reportParam.ValidValues.Add(validValue.Label, validValue.Value);
                        }
                    }
                    else if (reportParam.Dependencies.Count > 0)
                    {
                        // When the server gives no valid values for a dependent parameter, its
                        // selection is reset and its values are reloaded from the server defaults.
                        reportParam.Value = new ReportParameterValue(null);
                        reportParam.Values.Clear();
                        if (serviceParam.DefaultValues != null)
                            foreach (String defaultValue in serviceParam.DefaultValues)
                            {
                                reportParam.Values.Add(null, defaultValue);
                            }
                    }
                }

                // Set in both branches, so the caller can see which parameters still wait on
                // values they depend on.
                reportParam.HasOutstandingDependencies =
                    serviceParam.State ==
                    ParameterStateEnum.HasOutstandingDependencies;

                reportParams.Add(reportParam);
            }

            return reportParams;
        }

        public override List<String> EnsureFolder(string folderPath)
        {
            ReportingService reportingService = GetReportingService();

            List<String> changes = new List<String>();
            string parentFolder = "/";
            // The leading character is dropped before splitting, so the path is expected to start
            // with '/'; "/A/B" yields "A" then "B".
            string[] path = folderPath.Substring(1).Split(new char[] { '/' });
            foreach (string folder in path)
            {
                CatalogItem[] items =
                    reportingService.ListChildren(parentFolder, false);

                bool exists = false;
                foreach (CatalogItem existingItem in items)
                {
                    // Names are compared case-insensitively, so an existing "reports" folder
                    // satisfies a request for "Reports".
                    if (String.Compare(existingItem.Name, folder, true) == 0)
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    changes.Add(string.Format(
                        "Creating sql report folder: {0}/{1}",
                        new object[] {parentFolder, folder}));
                    reportingService.CreateFolder(
                        folder, parentFolder, new Property[0]);
                }

                // A length of 1 means the parent is still the root "/", which avoids building
                // "//A"; later levels append "/name", so "/A" becomes "/A/B".
                if (parentFolder.Length == 1)
                    parentFolder = "/" + folder;
                else
                    parentFolder = parentFolder + '/' + folder;
            }
            return changes;
        }

        public override void CreateDataSource(
			string name, string path,
			string userName, string password,
			string extension,
			string connectionString)
        {
            ReportingService reportingService = GetReportingService();
            DataSourceDefinition dataSourceDefinition =
                new DataSourceDefinition();
            // A user name switches the source to stored, non-Windows credentials; with no user
            // name, no credentials are used and the password is ignored.
            if (!string.IsNullOrEmpty(userName))
            {
                dataSourceDefinition.CredentialRetrieval =
                    CredentialRetrievalEnum.Store;
                dataSourceDefinition.UserName = userName;
                dataSourceDefinition.Password = password;
                dataSourceDefinition.WindowsCredentials = false;
            }
            else
            {
                dataSourceDefinition.CredentialRetrieval =
                    CredentialRetrievalEnum.None;
            }
            dataSourceDefinition.Extension = extension;
            dataSourceDefinition.ConnectString = connectionString;
            // Overwrite is true, so an existing data source with this name in the folder is
            // replaced.
            reportingService.CreateDataSource(
                name, path, true, dataSourceDefinition,
                new Property[0]);
        }

        public override void CreateReport(
			string title, string path, bool overWrite, byte[] reportDefinition)
        {
            ReportingService reportingService = GetReportingService();
            reportingService.CreateReport(
                title, path, overWrite, reportDefinition,
                new Property[0]);
        }

        public override List<DownloadedReport> DownloadReport(string path)
        {
            List<DownloadedReport> reports = new List<DownloadedReport>();

            ReportingService reportingService = GetReportingService();
            // An empty condition list is sent to search under the path; the result is an empty
            // list, not null, when nothing is found.
            CatalogItem[] items = reportingService.FindItems(
                path, BooleanOperatorEnum.Or, new SearchCondition[]{});
            if (items != null)
                foreach (CatalogItem item in items)
                {
                    // Only reports are downloaded; folders, data sources and other item types are
                    // skipped.
                    if (item.Type != ItemTypeEnum.Report) continue;
                    Byte[] rdl = reportingService.GetReportDefinition(item.Path);
                    reports.Add(new DownloadedReport(item.Name, rdl));
                }
            return reports;
        }

        /// <summary>
        /// Creates a server batch and keeps the proxy carrying its header, so later operations are
        /// queued in that batch until `Commit` or `Rollback`.
        /// </summary>
        internal override void CreateTransaction()
        {
            ReportingService reportingService = GetReportingService();
            BatchHeader batchHeader = new BatchHeader();
            batchHeader.BatchID = reportingService.CreateBatch();
            reportingService.BatchHeaderValue = batchHeader;
            this.transactedService = reportingService;
        }

        /// <summary>
        /// Cancels an open batch and then drops the transacted proxy in all cases, so later calls
        /// build fresh proxies; calling it with no transaction does nothing else.
        /// </summary>
        public override void Rollback()
        {
            if (transactedService != null && transactedService.BatchHeaderValue != null)
            {
                transactedService.CancelBatch();
                transactedService.BatchHeaderValue = null;
            }
            this.transactedService = null;
        }

        /// <summary>
        /// Executes the queued batch, then clears the header and proxy the same way as `Rollback`,
        /// so the adapter leaves transacted mode either way.
        /// </summary>
        public override void Commit()
        {
            if (transactedService != null && transactedService.BatchHeaderValue != null)
            {
                transactedService.ExecuteBatch();
                transactedService.BatchHeaderValue = null;
            }
            this.transactedService = null;
        }

        /// <summary>
        /// Opening and then cancelling a batch makes a real round trip with the current URL,
        /// credentials and timeout without changing anything on the server; any failure surfaces as
        /// the proxy's exception.
        /// </summary>
        public override void TestConnection()
        {
            ReportingService reportingService = GetReportingService();

		    // Use batch op to test the connection
		    BatchHeader batchHeader = new BatchHeader();
		    batchHeader.BatchID = reportingService.CreateBatch();
		    reportingService.BatchHeaderValue = batchHeader;
		    reportingService.CancelBatch();
		}

        #region Constructors for serialization

        /// <summary>
        /// Restores only the session header from its XML form; transaction state and the base class
        /// settings are not read back.
        /// </summary>
        public ReportingServiceAdapter2000(
			SerializationInfo info, StreamingContext context)
        {
            this.session = (SessionHeader)SerializationUtil.DeserializeXml(
                info.GetString("session"), typeof(SessionHeader));
        }

        /// <summary>
        /// Stores the session header as an XML string under "session", the key the serialization
        /// constructor reads.
        /// </summary>
        void ISerializable.GetObjectData(
			SerializationInfo info, StreamingContext context)
        {
            info.AddValue(
                "session", SerializationUtil.SerializeXml(this.session));
        }

        #endregion
	}
}

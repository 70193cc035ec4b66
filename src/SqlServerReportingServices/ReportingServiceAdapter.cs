using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.IO;
using System.Net;
using OBSAVEL.Util;
using System.Configuration;
using OBSAVEL.Util.ExportPackage;


namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// Provides an adapter to the SQL 2000/2005 Report Server.
	/// </summary>
	/// <remarks>
	/// Use the <see cref="Settings"/> class to specify an alternate settings than those
	/// defined in the configuration file.
	/// </remarks>
	[Serializable]
	public abstract class ReportingServiceAdapter
	{
		/// <summary>
		/// Each field below left null overrides nothing; the matching property then falls back to
		/// the configuration section.
		/// </summary>
		private string sessionId;
		private Version serviceVersion;
		private string serviceUrl;
		private string executionServiceUrl;
		private int? serviceTimeout;
		private ICredentials credentials;


		/// <summary>
		/// Creates a report with the specified name containing the specified definition.
		/// </summary>
		/// <param name="path">Name of the report to create.</param>
		/// <param name="rdl">RDL of the report to create.</param>
		/// <exception cref="UnknownItemTypeException">
		/// Name path is to an item that is neither a folder or a report.
		/// </exception>
		/// <exception cref="AlreadyExistsException">
		/// An item with the same name exists in the specified location of the Report Server.
		/// </exception>
		public abstract void CreateReport(string path, string rdl);

		/// <summary>
		/// Creates a new, empty list to hold the parameter values used for rendering.
		/// </summary>
		/// <returns>An empty parameter value list.</returns>
		public abstract IList NewParameterValueList();

		/// <summary>
		/// Creates a new parameter value with the specified name and value.
		/// </summary>
		/// <param name="name">The name of the parameter.</param>
		/// <param name="value">The value of the parameter.</param>
		/// <returns>A parameter value object.</returns>
		public abstract object NewParameterValue(string name, object value);


		/// <summary>
		/// Renders the specified report to the specified format and parameter list.
		/// </summary>
		/// <param name="path">Path of the report to render.</param>
		/// <param name="parameters">List of <see cref="ParameterValue"/> containing the name and values to use for rendering the report.</param>
		/// <param name="format">Rendering format to output to.</param>
		/// <param name="timer">The <see cref="TimeSample"/> to use as the parent of this process.</param>
		/// <returns>A <see cref="RenderedReport"/> object containing the Byte stream of the rendered report.</returns>
		/// <exception cref="ApplicationException">An error occurred rendering the report.</exception>
		public abstract SqlRenderedReport RenderReport(string path, IList parameters, SqlOutputFormat format, TimeSample timer);
		
		/// <summary>
		/// Renders a embedded resource in the specified report to the specified format and parameter list.
		/// </summary>
		/// <param name="path">Name of the report containing the embedded resource to render.</param>
		/// <param name="parameters">List of <see cref="ParameterValue"/> containing the name and values to use for rendering the report.</param>
		/// <param name="format">Rendering format to output to.</param>
		/// <param name="resourceId">Name of the embedded resource to render.</param>
		/// <param name="mimeType">The data type of the rendered resource.</param>
		/// <param name="contents">The content of the rendered resource.</param>
		/// <exception cref="ApplicationException">An error occurred rending the report.</exception>
		/// <remarks>
		/// Embedded resources can be any image file or chart that is used in the report definition.
		/// To discover what embedded resources are defined in a report, render it to HTML4.0 format and create a custom code method to handle the StreamResourceRetrieval events.
		/// You will have a method for each reference.
		/// </remarks>
		public abstract void RenderResource(string path, IList parameters, SqlOutputFormat format, string resourceId, out string mimeType, out byte[] contents);

		/// <summary>
		/// Gets the properties of the specified path.
		/// </summary>
		/// <param name="path">The path of the item to obtain the properties for.</param>
		/// <returns>A name/value dictionary of the properties.</returns>
		public abstract IDictionary<string, string> GetProperties(string path);

		/// <summary>
		/// Sets the properties of the specified item.
		/// </summary>
		/// <param name="path">The folder to set the properties of.</param>
		/// <param name="properties">A <see cref="IDictionary{string, string}"/> containing the properties to set.</param>
		public abstract void SetProperties(string path, IDictionary<string, string> properties);

		/// <summary>
		/// Deletes the specified item. If it does not exist, no error will be thrown.  Deleting a parent item will delete all children items.
		/// </summary>
		/// <param name="path">The path of the folder to delete.</param>
		public abstract void DeleteItem(string path);

		/// <summary>
		/// Retrieves a list of report parameters.
		/// </summary>
		/// <param name="report">The report to retrieve the <see cref="SqlReportParameter"/> list for.</param>
		/// <param name="dependencyValues">A <see cref="ReportParameterList"/> to use for dependencies in parameter query values.</param>
		/// <returns>A <see cref="SqlReportParameter"/> list.</returns>
		public abstract List<SqlReportParameter> GetReportParameters(SqlReport report, ReportParameterList dependencyValues);

		/// <summary>
		/// Ensures the specified folder path structure exists in the report server.
		/// </summary>
		/// <param name="folderPath">A forward-slash separated path.</param>
		/// <returns>The full path.</returns>
		public abstract List<string> EnsureFolder(string folderPath);

		/// <summary>
		/// Creates a new data source in the specified folder with the specified credentials and connection string.
		/// </summary>
		/// <param name="name">The name of the data source to create.</param>
		/// <param name="path">The naem of the report folder in which to create the data source.</param>
		/// <param name="userName">The user name to authenticate the data source connection with.</param>
		/// <param name="password">The user password to use to authenticate the data soruce connection.</param>
		/// <param name="extension">The data source driver extension.</param>
		/// <param name="connectionString">The string of the connection to create.</param>
		/// <exception cref="ApplicationException">
		/// A required argument was null or an empty <see cref="String"/>.
		/// Or an <see cref="Exception"/> occurred creating the data source.
		/// </exception>
		public abstract void CreateDataSource(string name, string path, string userName, string password, string extension, string connectionString);

		/// <summary>
		/// Creates or updates a report with the specified name containing the specified definition.
		/// </summary>
		/// <param name="title">The title of the report.</param>
		/// <param name="path">The full path of the report to create.</param>
		/// <param name="overWrite">Whether or not this report can overwrite an existing report.</param>
		/// <param name="reportDefinition">The definition of the report.</param>
		public abstract void CreateReport(string title, string path, bool overWrite, byte[] reportDefinition);
		
		/// <summary>
		/// Downloads the specified report packaged into a report.
		/// </summary>
		/// <param name="path">The report path to download.</param>
		/// <returns>A list containing a single <see cref="DownloadedReport"/> object, or <c>null</c> if not found.</returns>
		public abstract List<DownloadedReport> DownloadReport(string path);

		/// <summary>
		/// Called by the Create overloads only when a transacted adapter is asked for, after the
		/// version-specific instance exists.
		/// </summary>
		internal abstract void CreateTransaction();

		/// <summary>
		/// Rolls back a transaction if there is one.
		/// </summary>
		public abstract void Rollback();

		/// <summary>
		/// When a service version is non null, sets the Report Server's cached version to it that it is not looked up.
		/// </summary>
		/// <remarks>
		/// For a transacted service, the service version will always be non-null.
		/// </remarks>
		public abstract void Commit();

		/// <summary>
		/// Attempts to connect to the Report Server to test the credentials and timeout.
		/// </summary>
		public abstract void TestConnection();




		/// <summary>
		/// Initializes a new instance of the <see cref="ReportingServiceAdapter"/> with the default settings.
		/// </summary>
		protected ReportingServiceAdapter() { }


		/// <summary>
		/// Url to access the Report Server Service.
		/// </summary>
		/// <value>If no value was explicetely specified, the <see cref="Settings.Url"/> value will be returned.</value>
		public string ServiceUrl
		{
			get
			{
				// Only null falls back to configuration; an empty string set here is returned as
				// is, which the five-argument Create relies on.
				if (serviceUrl != null)
					return serviceUrl;
				return Settings.Current.Url;
			}
			set { serviceUrl = value; }
		}


		/// <summary>
		/// Url to access the Report Server execution service.
		/// </summary>
		/// <value>If no value was explicetely specified, the <see cref="Settings.ExcecutionUrl"/> value will be returned.</value>
		public string ExecutionServiceUrl
		{
			get
			{
				if (executionServiceUrl != null)
					return executionServiceUrl;
				return Settings.Current.ExcecutionUrl;
			}
			set { executionServiceUrl = value; }
		}

		/// <summary>
		/// Timeout value for requests to the Report Server.
		/// </summary>
		/// <value>If no value was explicetely specified, a value from <see cref="Settings.Timeout"/> will be used.</value>
		public int ServiceTimeout
		{
			// An explicit value wins even when it is zero or negative; only an unset value reads
			// the configured timeout.
			get { return serviceTimeout.HasValue ? serviceTimeout.Value : Settings.Current.Timeout; }
			set { serviceTimeout = value; }
		}


		/// <summary>
		/// Credentials to use to access the Report Server.
		/// </summary>
		/// <value>If no value was explicetely specified, a value from <see cref="Settings.Credentials"/> will be used.</value>
		public ICredentials Credentials
		{
			get
			{
				// Settings.Current always supplies a NetworkCredential, an empty one when user
				// name or password is missing.
				if (credentials != null)
					return credentials;
				return Settings.Current.Credentials;
			}
			set { credentials = value; }
		}


		/// <summary>
		/// The version of the underlying Report Server.
		/// </summary>
		public Version ServiceVersion
		{
			get { return serviceVersion; }
			protected set { serviceVersion = value; }
		}


		/// <summary>
		/// The Session ID used when acting on a Report Server that supports Sessions. 
		/// </summary>
		public string SessionId
		{
			get { return sessionId; }
			set { sessionId = value; }
		}



		/// <summary>
		/// The configured version picks the concrete adapter; every other setting is read lazily
		/// through the properties.
		/// </summary>
		public static ReportingServiceAdapter Create()
		{
			return Create(Settings.Current.Version);
		}

		public static ReportingServiceAdapter Create(string version, ICredentials credentials, string serviceUrl, string executionServiceUrl, int serviceTimeout)
		{
			ReportingServiceAdapter ret = Create(version);
			ret.credentials = credentials;
			// int.MinValue means no timeout was given, so ServiceTimeout reads the configured one;
			// every other value, including zero, is kept.
			ret.serviceTimeout = serviceTimeout == int.MinValue ? (int?)null : serviceTimeout;
			// Null and empty both become an empty string, which stops ServiceUrl from falling back
			// to the configured URL.
			ret.serviceUrl = String.IsNullOrEmpty(serviceUrl) ? string.Empty : serviceUrl;
			ret.executionServiceUrl = String.IsNullOrEmpty(executionServiceUrl) ? string.Empty : executionServiceUrl;
			return ret;
		}

		public static ReportingServiceAdapter Create(bool transacted)
		{
			ReportingServiceAdapter ret = Create(Settings.Current.Version);
			// The transaction is set up only after the adapter is built, so CreateTransaction sees
			// the chosen subclass.
			if (transacted)
				ret.CreateTransaction();
			return ret;
		}

		public static ReportingServiceAdapter Create(string version, ICredentials credentials, string serviceUrl, string executionServiceUrl, int serviceTimeout, bool transacted)
		{
			// The transaction is started after the explicit settings are applied, so it runs with
			// those rather than configured ones.
			ReportingServiceAdapter ret = Create(version, credentials, serviceUrl, executionServiceUrl, serviceTimeout);
			if (transacted)
				ret.CreateTransaction();
			return ret;
		}

		internal static ReportingServiceAdapter Create(string version)
		{

			// A missing or empty version means 2000, matching the default in Settings; 2000 also
			// covers 2005 servers.
			if (version == "2000" || string.IsNullOrEmpty(version))
			{
				return new ReportingServiceAdapter2000();
			}
			else if (version == "2008")
			{
				return new ReportingServiceAdapter2008();
			}
			else
			{
				// Any other value, including "2005", fails here rather than falling back to a
				// default.
				throw new ApplicationException(string.Format(
					"The version specified in the configuration file, '{0}' is not valid. Use '2000' for 2000 and 2005 Sql Report Servers. Use '2008' for 2008 Sql Report Server."
					, version));
			}
		}

		/// <summary>
		/// Takes the first four-part number anywhere in the text, so "Microsoft SQL Server
		/// Reporting Services Version 9.00.1399.00" gives 9.0.1399.0.
		/// </summary>
		static System.Text.RegularExpressions.Regex versionParser = new System.Text.RegularExpressions.Regex(@"[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
		protected static Version GetServiceVersion(string reportServerVersionNumber)
		{
			System.Text.RegularExpressions.Match mtc = versionParser.Match(reportServerVersionNumber);
			// Null means no four-part number was found; callers must allow for an unknown version.
			return mtc.Success ? new Version(mtc.Value) : null;
		}
	}




	/// <summary>
	/// Built once per configuration section by the configuration system and returned by Current;
	/// the fields keep the defaults below when an attribute is absent.
	/// </summary>
	public class Settings : IConfigurationSectionHandler
	{
		private string version = "2000";
		private string executionUrl = "";
		private string proxyExe = "";
		private string logDirectory = "";
		private int timeout = 120000;
		/// <summary>
		/// This default matches the one Create uses when the attribute is missing.
		/// </summary>
		private double sessionExpires = 600;
		private ICredentials credentials;
		private string url;
		private string appRoot;
		private SessionManager sessionManager;




		/// <summary>
		/// Gets the settings from the configuration file.
		/// </summary>
		/// <returns>a <see cref="Settings"/> class.</returns>
		/// <see cref="OBSAVEL.Reporting.Design.RenderingSettingsSectionHandler.Create(object, object, System.Xml.XmlNode)"/>
		public static Settings Current
		{ get { return (Settings)ConfigurationManager.GetSection("obsavel.reporting/sqlServerReportingServices/reportService"); } }


		/// <summary>
		/// Gets the session manager.
		/// </summary>
		internal SessionManager SessionManager
		{ get { return sessionManager; } }

		/// <summary>
		/// Gets the URL to the soap report web service.
		/// </summary>
		public string Url
		{ get { return url; } }

		/// <summary>
		/// Gets the URL to the execution web service.
		/// </summary>
		public string ExcecutionUrl
		{ get { return executionUrl; } }

		/// <summary>
		/// Gets a <see cref="ICredentials"/> value to use in the web service call.
		/// </summary>
		public ICredentials Credentials
		{ get { return credentials; } }

		/// <summary>
		/// Gets the application relative root path to use for resolving app root path expressions.
		/// </summary>
		public string AppRoot
		{ get { return appRoot; } }

		/// <summary>
		/// Gets the log file directory to write debugging information to.
		/// </summary>
		public string LogDirectory
		{ get { return logDirectory; } }

		/// <summary>
		/// Gets the PDFProxy.exe application used to extract all the pages from an intermix of standard and legal page PDF documents.
		/// </summary>
		public string ProxyExe
		{ get { return proxyExe; } }

		/// <summary>
		/// Gets the timeout value in miliseconds to timeout a web service call.
		/// </summary>
		public int Timeout
		{ get { return timeout; } }

		/// <summary>
		/// Gets the timeout value in miliseconds that a session expires if it is not used.
		/// </summary>
		public double SessionExpires
		{ get { return sessionExpires; } }

		/// <summary>
		/// Gets the version of the report server.
		/// </summary>
		public string Version
		{ get { return version; } }


		/// <summary>
		/// Creates a new <see cref="Settings"/> class.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="configContext"></param>
		/// <param name="section"></param>
		/// <returns></returns>
		public object Create(object parent, object configContext, System.Xml.XmlNode section)
		{
			// Each attribute is optional; absent ones keep the field defaults or the fallbacks
			// given below.
			Settings settings = new Settings();
			System.Xml.XmlAttribute urlAttribute = section.Attributes["url"];
			if (urlAttribute != null) settings.url = urlAttribute.Value;
			System.Xml.XmlAttribute executionUrlAttribute = section.Attributes["executionUrl"];
			if (executionUrlAttribute != null) settings.executionUrl = executionUrlAttribute.Value;
			// check to see if a version is defined, if not assume 2000.
			System.Xml.XmlAttribute versionAttribute = section.Attributes["version"];
			if (versionAttribute != null) settings.version = versionAttribute.Value;
			System.Xml.XmlAttribute appRootAttribute = section.Attributes["appRoot"];
			settings.appRoot = appRootAttribute == null ? "" : appRootAttribute.Value;
			System.Xml.XmlAttribute domainAttribute = section.Attributes["domain"];
			System.Xml.XmlAttribute usernameAttribute = section.Attributes["username"];
			System.Xml.XmlAttribute passwordAttribute = section.Attributes["password"];
			System.Xml.XmlAttribute proxyExeAttribute = section.Attributes["proxyExe"];
			settings.proxyExe = proxyExeAttribute == null ? "" : proxyExeAttribute.Value;
			System.Xml.XmlAttribute timeoutAttribute = section.Attributes["timeout"];
			// A timeout that is not an integer throws FormatException while the section loads, so
			// no adapter can be built.
			settings.timeout = timeoutAttribute == null ? 120000 : int.Parse(timeoutAttribute.Value);
			System.Xml.XmlAttribute sessionExpiresAttribute = section.Attributes["sessionExpires"];
			// Parsed with the current culture, so a decimal separator that differs from the
			// culture's fails or gives another value.
			settings.sessionExpires = sessionExpiresAttribute == null ? 600 : double.Parse(sessionExpiresAttribute.Value);
			// User name and password must both be present; with either missing an empty credential
			// is used and the domain is ignored.
			if (usernameAttribute == null || passwordAttribute == null) settings.credentials = new NetworkCredential();
			else if (domainAttribute == null) settings.credentials = new NetworkCredential(usernameAttribute.Value, passwordAttribute.Value);
			else settings.credentials = new NetworkCredential(usernameAttribute.Value, passwordAttribute.Value, domainAttribute.Value);
			System.Xml.XmlAttribute logDirectoryAttribute = section.Attributes["logDirectory"];
			settings.logDirectory = logDirectoryAttribute == null ? "" : logDirectoryAttribute.Value;
			System.Xml.XmlAttribute sessionManagerAttribute = section.Attributes["sessionManager"];
			// No attribute gives the default manager; an empty value leaves the manager null; any
			// other value is a type name created by reflection.
			if (sessionManagerAttribute == null) settings.sessionManager = new OBSAVEL.Reporting.SqlServerReportingServices.SessionManager();
			else if (sessionManagerAttribute.Value != "") settings.sessionManager = OBSAVEL.Util.ReflectionUtil.CreateObject<Reporting.SqlServerReportingServices.SessionManager>(sessionManagerAttribute.Value);
			return settings;
		}
	}
}

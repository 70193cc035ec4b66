using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Configuration.Internal;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using OBSAVEL.ComponentModel;
using ReportContext = OBSAVEL.Reporting.Design.ReportContext;
using OBSAVEL.Reporting.SqlServerReportingServices;
using Xunit;

// The tests share global state: the reportService settings switched between versions, and the configuration
// system that StandInReportServer puts in place (a test reading configuration meanwhile would read none).
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OBSAVEL.Reporting.Tests.SqlServerReportingServices
{
	/// <summary>
	/// The stand-in report server (stubs/ReportServer, started by scripts/reportserver.sh) and a report published on
	/// it. The reportService settings are global, so the tests that switch them run one at a time.
	/// </summary>
	static class StandInReportServer
	{
		public const string Collection = "stand-in report server";
		public const string Root = "http://127.0.0.1:8081/ReportServer/";
		public const string ExecutionUrl = Root + "ReportExecution2005.asmx";

		/// <summary>
		/// A report with parameters of every type (Region with valid values and a prompt of its own, City depending
		/// on it, User filled from the report context), a table with two header texts and one embedded image.
		/// </summary>
		public const string Rdl =
			"<Report xmlns='http://schemas.microsoft.com/sqlserver/reporting/2003/10/reportdefinition'>" +
			"<DataSources><DataSource Name='ds'><DataSourceReference>ds</DataSourceReference></DataSource></DataSources>" +
			"<DataSets><DataSet Name='cities'><Query><DataSourceName>ds</DataSourceName><CommandText>select city from cities where region = @region</CommandText>" +
			"<QueryParameters><QueryParameter Name='@region'><Value>=Parameters!Region.Value</Value></QueryParameter></QueryParameters></Query></DataSet></DataSets>" +
			"<ReportParameters>" +
			"<ReportParameter Name='Region'><DataType>String</DataType><Prompt>Sales region</Prompt><ValidValues><ParameterValues>" +
			"<ParameterValue><Value>East</Value><Label>East side</Label></ParameterValue><ParameterValue><Value>West</Value><Label>West side</Label></ParameterValue>" +
			"</ParameterValues></ValidValues></ReportParameter>" +
			"<ReportParameter Name='Year'><DataType>Integer</DataType><Prompt>Year</Prompt><DefaultValue><Values><Value>2020</Value></Values></DefaultValue></ReportParameter>" +
			"<ReportParameter Name='Rate'><DataType>Float</DataType><Prompt>Rate</Prompt><DefaultValue><Values><Value>1.5</Value></Values></DefaultValue></ReportParameter>" +
			"<ReportParameter Name='Active'><DataType>Boolean</DataType><Prompt>Active</Prompt><DefaultValue><Values><Value>true</Value></Values></DefaultValue></ReportParameter>" +
			"<ReportParameter Name='Since'><DataType>DateTime</DataType><Nullable>true</Nullable><AllowBlank>true</AllowBlank><Prompt>Since</Prompt></ReportParameter>" +
			"<ReportParameter Name='City'><DataType>String</DataType><Nullable>true</Nullable><AllowBlank>true</AllowBlank><Prompt>City</Prompt>" +
			"<ValidValues><DataSetReference><DataSetName>cities</DataSetName><ValueField>city</ValueField></DataSetReference></ValidValues></ReportParameter>" +
			"<ReportParameter Name='User'><DataType>String</DataType><Prompt>=UserName</Prompt></ReportParameter>" +
			"</ReportParameters>" +
			"<Body><ReportItems><Table Name='table1'><Header><TableRows><TableRow><TableCells>" +
			"<TableCell><ReportItems><Textbox Name='h1'><Value>Customer</Value><Style/></Textbox></ReportItems></TableCell>" +
			"<TableCell><ReportItems><Textbox Name='h2'><Value>Amount</Value><Style/></Textbox></ReportItems></TableCell>" +
			"</TableCells></TableRow></TableRows></Header></Table></ReportItems></Body>" +
			"<EmbeddedImages><EmbeddedImage Name='logo'><MIMEType>image/png</MIMEType><ImageData>iVBORw0KGgo=</ImageData></EmbeddedImage></EmbeddedImages>" +
			"<Width>2in</Width></Report>";

		public static readonly byte[] Logo = Convert.FromBase64String("iVBORw0KGgo=");

		/// <summary>
		/// On Mono, System.Web (which the SOAP proxies load) sets up HttpRuntime, which puts the web configuration
		/// system in place of the client one; outside a web application that one does not read the test assembly's
		/// .dll.config. And Mono's client system builds a new object from a section handler on each read, so each
		/// read of Settings.Current would give new settings (and a new SessionManager). So HttpRuntime is set up
		/// first here, then a client configuration system that keeps each section once read is put in its place.
		/// </summary>
		static StandInReportServer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(HttpRuntime).TypeHandle);
			FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
			Type client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
			if (system != null && client != null && HttpRuntime.AppDomainAppPath == null)
				system.SetValue(null, new KeptSections((IInternalConfigSystem)Activator.CreateInstance(client, true)));
		}

		/// <summary>An adapter of the version whose settings are given here, not read from the configuration.</summary>
		public static ReportingServiceAdapter Adapter(string version, bool transacted = false)
		{
			return ReportingServiceAdapter.Create(version, new NetworkCredential(), ServiceUrl(version), ExecutionUrl, 30000, transacted);
		}

		/// <summary>
		/// Points the configured reportService settings, which SqlReport reads, at the endpoints of the version,
		/// and starts a new scope of business objects.
		/// </summary>
		public static void Use(string version, string executionUrl = ExecutionUrl)
		{
			Set("version", version);
			Set("url", ServiceUrl(version));
			Set("executionUrl", executionUrl);
			Context.ResetThreadScopeContext();
		}

		/// <summary>Sets a field of the configured reportService settings, which have no setters.</summary>
		public static void Set(string field, string value)
		{
			typeof(Settings).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Settings.Current, value);
		}

		/// <summary>Publishes the report (the sample unless another RDL is given) as /Tests{version}/{name} and returns its path.</summary>
		public static string Publish(string version, string name, string rdl = Rdl)
		{
			ReportingServiceAdapter adapter = Adapter(version);
			adapter.EnsureFolder("/Tests" + version);
			adapter.CreateReport(name, "/Tests" + version, true, Encoding.UTF8.GetBytes(rdl));
			return "/Tests" + version + "/" + name;
		}

		/// <summary>Renders the report and returns the page, after fetching the sample's one resource, the logo.</summary>
		public static string Render(SqlReport report, OutputFormat format, out string mimeType)
		{
			using (RenderedReport rendered = report.Render(format))
			{
				StringWriter page = new StringWriter();
				rendered.Write(page);
				mimeType = rendered.MimeType;
				ReportResource logo = Assert.Single(rendered.Resources.Cast<ReportResource>());
				Assert.Equal("logo", logo.Id);
				Assert.Equal("image/png", logo.MimeType);
				Assert.Equal(Logo, logo.Contents);
				return page.ToString();
			}
		}

		public static string ServiceUrl(string version)
		{
			return Root + (version == "2008" ? "ReportService2005.asmx" : "ReportService.asmx");
		}
	}

	/// <summary>A configuration system that reads each section once, from the one it wraps.</summary>
	class KeptSections : IInternalConfigSystem
	{
		readonly IInternalConfigSystem inner;
		readonly ConcurrentDictionary<string, object> sections = new ConcurrentDictionary<string, object>();

		public KeptSections(IInternalConfigSystem inner)
		{
			this.inner = inner;
		}

		public bool SupportsUserConfig
		{
			get { return inner.SupportsUserConfig; }
		}

		public object GetSection(string configKey)
		{
			return sections.GetOrAdd(configKey, inner.GetSection);
		}

		public void RefreshConfig(string sectionName)
		{
			object section;
			sections.TryRemove(sectionName, out section);
			inner.RefreshConfig(sectionName);
		}
	}

	/// <summary>The report context that App.config names: contextual parameters read UserName from it.</summary>
	public class TestReportContext : ReportContext
	{
		public string UserName
		{
			get { return "tester"; }
		}
	}
}

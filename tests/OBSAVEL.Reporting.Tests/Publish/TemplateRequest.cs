using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Hosting;

namespace OBSAVEL.Reporting.Tests.Publish
{
	/// <summary>
	/// A web request of an application at "/" over src/SqlServerReportingServices, so that ReportFormat.Template
	/// ("~/Templates/Tabular.rdl" mapped through HttpContext.Current.Request.MapPath) finds the shipped templates.
	/// Disposing it takes the request and the application's virtual path away again.
	/// </summary>
	class TemplateRequest : SimpleWorkerRequest, IDisposable
	{
		const string VirtualPathKey = ".appVPath";
		static readonly string root = FindRoot();
		readonly object virtualPath = AppDomain.CurrentDomain.GetData(VirtualPathKey);

		public TemplateRequest() : base("/", root, "Design.aspx", "", new StringWriter())
		{
			// HttpRequest.MapPath maps only inside the application's virtual path, which HttpRuntime reads from here.
			AppDomain.CurrentDomain.SetData(VirtualPathKey, "/");
			HttpContext.Current = new HttpContext(this);
		}

		/// <summary>Mono's SimpleWorkerRequest maps nothing outside a hosted application: map under the root here.</summary>
		public override string MapPath(string path)
		{
			return Path.Combine(root, path.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
		}

		public void Dispose()
		{
			HttpContext.Current = null;
			AppDomain.CurrentDomain.SetData(VirtualPathKey, virtualPath);
		}

		/// <summary>src/SqlServerReportingServices, found from where this file was compiled (the build output may be anywhere).</summary>
		static string FindRoot([CallerFilePath] string file = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", "..", "..", "src", "SqlServerReportingServices"));
		}
	}
}

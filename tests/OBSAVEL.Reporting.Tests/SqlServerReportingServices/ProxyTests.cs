using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using OBSAVEL.Reporting.SqlServerReportingServices;
using OBSAVEL.Util;
using Xunit;

namespace OBSAVEL.Reporting.Tests.SqlServerReportingServices
{
	/// <summary>
	/// Rendering in a separate process: the proxy program (proxy/, copied beside the tests by its project reference)
	/// that SqlReport starts when its RenderMethod is Renderer.Proxy.
	/// </summary>
	[Collection(StandInReportServer.Collection)]
	public class ProxyTests
	{
		static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OBSAVEL.Reporting.Proxy.exe");

		[Theory]
		[InlineData("2000")]
		[InlineData("2008")]
		public void RendersInASeparateProcessAsThroughTheWebService(string version)
		{
			StandInReportServer.Use(version);
			StandInReportServer.Set("proxyExe", Exe);
			foreach (string region in new[] { "West", "East" })
			{
				string path = StandInReportServer.Publish(version, "Proxy" + region);
				SqlReport report = SqlReport.GetInstance(path);
				report.Parameters["Region"].Value = new ReportParameterValue(region);
				OutputFormat format = report.SupportedFormats["HtmlFragment"];

				report.RenderMethod = Renderer.Soap;
				string soap = StandInReportServer.Render(report, format, out string soapType);
				report.RenderMethod = Renderer.Proxy;
				string proxy = StandInReportServer.Render(report, format, out string proxyType);
				Assert.Contains("<h1>" + path + "</h1>", proxy);
				Assert.Contains("<li>Region=" + region + "</li>", proxy);
				Assert.Equal("text/html", proxyType);
				Assert.Equal(soapType, proxyType);
				// The child renders in a session of its own (the web service would have reused the cached one).
				Assert.NotEqual(soap, proxy);
				Assert.Equal(WithoutSession(soap), WithoutSession(proxy));
			}

			// A report whose parameters were read but which the server no longer holds fails in the child.
			string gone = StandInReportServer.Publish(version, "ProxyGone");
			SqlReport missing = SqlReport.GetInstance(gone);
			missing.RenderMethod = Renderer.Proxy;
			Assert.NotEmpty(missing.Parameters);
			StandInReportServer.Adapter(version).DeleteItem(gone);
			ApplicationException error = Assert.Throws<ApplicationException>(() => missing.Render(missing.SupportedFormats["HtmlFragment"]));
			Assert.StartsWith("Failed to render report via proxy", error.Message);
			Assert.Contains("'" + gone + "' cannot be found", error.Message);
		}

		[Theory]
		[InlineData("2000")]
		[InlineData("2008")]
		public void TheProgramReadsOptionLinesAndWritesTheHeaderLinesAndTheBody(string version)
		{
			StandInReportServer.Use(version);
			string path = StandInReportServer.Publish(version, "ProxyByHand");
			string format = SerializationUtil.SerializeBase64(SqlReport.GetInstance(path).SupportedFormats["HtmlFragment"]);
			// -t and -U as SqlReport writes them: without them the child would read settings from a configuration it has not.
			string[] lines = Run("-v " + version, "-t 30000", "-u " + path, "-f " + format, "-U ",
				"-x " + StandInReportServer.ServiceUrl(version), "-l " + StandInReportServer.ExecutionUrl,
				"-p Region=West", "-p Year=2021").Split(new[] { Environment.NewLine }, StringSplitOptions.None);

			Assert.Equal(6, lines.Length);
			string body = lines[5];
			Assert.Equal(Encoding.UTF8.GetByteCount(body), int.Parse(lines[0]));
			Assert.Equal("text/html", lines[1]);
			ReportingServiceAdapter adapter = (ReportingServiceAdapter)SerializationUtil.DeserializeBase64(lines[2]);
			Assert.Equal("ReportingServiceAdapter" + version, adapter.GetType().Name);
			Assert.Equal("1", lines[3]);
			Assert.Equal("logo", lines[4]);
			Assert.StartsWith("<html><body><h1>" + path + "</h1>", body);
			Assert.Contains("<li>Region=West</li><li>Year=2021</li>", body);

			string[] wrong = Run("-u " + path, "-v " + version).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal("-1", wrong[0]);
			Assert.Contains("Invalid arguments: -v must be first argument", wrong[1]);
		}

		static string WithoutSession(string page)
		{
			return Regex.Replace(page, "Session: [^<]*", "Session: ");
		}

		/// <summary>Writes the lines to the program's standard input and returns its standard output.</summary>
		static string Run(params string[] lines)
		{
			ProcessStartInfo start = new ProcessStartInfo(Exe) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, CreateNoWindow = true };
			using (Process process = Process.Start(start))
			{
				process.StandardInput.Write(string.Join("\n", lines) + "\n");
				process.StandardInput.Close();
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}
	}
}

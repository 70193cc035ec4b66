using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using OBSAVEL.Reporting.SqlServerReportingServices;
using Xunit;

namespace OBSAVEL.Reporting.Tests.SqlServerReportingServices
{
	[Collection(StandInReportServer.Collection)]
	public class SqlReportTests
	{
		[Theory]
		[InlineData("2000")]
		[InlineData("2008")]
		public void OpensAPublishedReportAndReadsItsParameters(string version)
		{
			StandInReportServer.Use(version);
			string path = StandInReportServer.Publish(version, "Parameters");
			Assert.Equal("ReportingServiceAdapter" + version, ReportingServiceAdapter.Create().GetType().Name);

			SqlReport report = SqlReport.GetInstance(path);
			Assert.Same(report, SqlReport.GetInstance(path));
			Assert.True(report.ModifiedDate > DateTime.Now.AddMinutes(-5));
			Assert.Equal(new[] { "Region", "Year", "Rate", "Active", "Since", "City" }, report.Parameters.Cast<IReportParameter>().Select(p => p.Name));
			Assert.Equal(new[] { "Region", "Year", "Rate", "Active", "Since", "City" }, report.Parameters.Cast<IReportParameter>().Select(p => p.Label));
			Assert.Equal(new[] { typeof(string), typeof(int), typeof(float), typeof(bool), typeof(DateTime), typeof(string) },
				report.Parameters.Cast<SqlReportParameter>().Select(p => p.Type));
			IReportParameter region = report.Parameters["Region"], city = report.Parameters["City"];
			Assert.Equal(new[] { "East side:East", "West side:West" }, region.ValidValues.Cast<ReportParameterValue>().Select(v => v.Name + ":" + v.Value));
			Assert.Equal("2020", report.Parameters["Year"].Value.Value);
			Assert.Equal("1.5", report.Parameters["Rate"].Value.Value);
			Assert.True(region.IsRequired);
			Assert.False(report.Parameters["Since"].IsRequired);
			Assert.Same(region, Assert.Single(city.Dependencies.Cast<IReportParameter>()));
			Assert.True(city.HasOutstandingDependencies);
			Assert.False(report.IsRunnable);

			// The contextual parameter is kept apart, filled from the report context.
			Assert.Null(report.Parameters["User"]);
			Assert.Contains("User=tester", Render(report, "HtmlFragment"));

			region.Value = new ReportParameterValue("West");
			report.RefreshParameters();
			Assert.False(city.HasOutstandingDependencies);
			Assert.True(report.IsRunnable);

			SqlReport clone = (SqlReport)report.Clone(false, true);
			Assert.Equal(path, clone.Path);
			Assert.Equal(report.ModifiedDate, clone.ModifiedDate);

			IReport built = new StaticReportBuilder().GetReport(path);
			Assert.Equal(path, built.Id);
			Assert.Equal(6, built.Parameters.Count);
		}

		[Theory]
		[InlineData("2000")]
		[InlineData("2008")]
		public void RendersAReportInEveryFormatWithItsResources(string version)
		{
			StandInReportServer.Use(version);
			string path = StandInReportServer.Publish(version, "Render" + Guid.NewGuid().ToString("N"));
			SqlReport report = SqlReport.GetInstance(path);
			report.Parameters["Region"].Value = new ReportParameterValue("West");

			ReportCost cost = report.EstimateCost();
			Assert.NotNull(cost);
			Assert.True(cost.AverageSeconds >= 0);

			// Rendering extension and MIME type of each supported format.
			Dictionary<string, string[]> formats = new Dictionary<string, string[]>
			{
				{ "HtmlFragment3.2", new[] { "HTML3.2", "text/html" } }, { "HtmlFragment", new[] { "HTML4.0", "text/html" } },
				{ "HtmlFragment5", new[] { "HTML5", "text/html" } }, { "MHtmlFragment", new[] { "MHTML", "multipart/related" } },
				{ "Excel", new[] { "EXCEL", "application/vnd.ms-excel" } }, { "ASPPT", new[] { "ASPPT", "application/vnd.ms-powerpoint" } },
				{ "PDF", new[] { "PDF", "application/pdf" } }, { "IMAGE", new[] { "IMAGE", "image/tiff" } }
			};
			Assert.Equal(formats.Keys, report.SupportedFormats.Cast<OutputFormat>().Select(f => f.Name));
			HashSet<string> sessions = new HashSet<string>();
			foreach (OutputFormat format in report.SupportedFormats)
			{
				using (RenderedReport rendered = report.Render(format))
				{
					StringWriter page = new StringWriter();
					rendered.Write(page);
					Assert.Contains("<h1>" + path + "</h1>", page.ToString());
					Assert.Contains("<p>Format: " + formats[format.Name][0] + "</p>", page.ToString());
					Assert.Contains("<li>Region=West</li>", page.ToString());
					Assert.Contains("<th>Customer</th><th>Amount</th>", page.ToString());
					Assert.Equal(formats[format.Name][1], rendered.MimeType);
					sessions.Add(Regex.Match(page.ToString(), "Session: ([^<]*)").Groups[1].Value);
					ReportResource logo = Assert.Single(rendered.Resources.Cast<ReportResource>());
					Assert.Equal("logo", logo.Id);
					Assert.Equal("image/png", logo.MimeType);
					Assert.Equal(StandInReportServer.Logo, logo.Contents);
				}
			}
			// Every render had the same values, so all of them after the first reused its session.
			Assert.Single(sessions);

			StringWriter text = new StringWriter();
			report.RenderText(text, report.SupportedFormats["HtmlFragment"]);
			Assert.Contains("Format: HTML4.0", text.ToString());
			MemoryStream binary = new MemoryStream();
			report.RenderBinary(new BinaryWriter(binary), report.SupportedFormats["PDF"]);
			Assert.Contains("Format: PDF", Encoding.UTF8.GetString(binary.ToArray()));

			report.Parameters["Region"].Value = new ReportParameterValue("East");
			string other = Render(report, "HtmlFragment");
			Assert.Contains("Region=East", other);
			Assert.DoesNotContain(sessions.Single(), other);
		}

		[Theory]
		[InlineData("2000")]
		[InlineData("2008")]
		public void AnUnknownReportPathGivesTheServersErrorAndBreaksNothingElse(string version)
		{
			StandInReportServer.Use(version);
			string path = StandInReportServer.Publish(version, "Known");

			SqlReport missing = SqlReport.GetInstance("/Tests" + version + "/Missing");
			SoapException error = Assert.Throws<SoapException>(() => missing.Parameters);
			Assert.Contains("'/Tests" + version + "/Missing' cannot be found", error.Message);
			Assert.Throws<SoapException>(() => missing.Render(missing.SupportedFormats["HtmlFragment"]));

			SqlReport report = SqlReport.GetInstance(path);
			report.Parameters["Region"].Value = new ReportParameterValue("East");
			Assert.Contains("<th>Customer</th>", Render(report, "HtmlFragment"));
			Assert.Equal(DateTime.MinValue, missing.ModifiedDate);
		}

		static string Render(SqlReport report, string format)
		{
			StringWriter page = new StringWriter();
			report.RenderText(page, report.SupportedFormats[format]);
			return page.ToString();
		}
	}
}

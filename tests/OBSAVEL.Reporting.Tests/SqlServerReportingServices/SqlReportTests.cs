using System;
using System.Collections;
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
			// Use must run before GetInstance and Create, which take the version and URLs from the
			// configured settings it overwrites.
			StandInReportServer.Use(version);
			string path = StandInReportServer.Publish(version, "Parameters");
			// With no arguments, Create picks the adapter class from the configured version, e.g.
			// "2008" gives ReportingServiceAdapter2008.
			Assert.Equal("ReportingServiceAdapter" + version, ReportingServiceAdapter.Create().GetType().Name);

			SqlReport report = SqlReport.GetInstance(path);
			// ModifiedDate comes from the server, and the report was just published, so it falls
			// within the last five minutes.
			Assert.True(report.ModifiedDate > DateTime.Now.AddMinutes(-5));
			// The six parameters keep the RDL's order; User, the seventh, is left out here because
			// its prompt is an expression on the report context.
			Assert.Equal(new[] { "Region", "Year", "Rate", "Active", "Since", "City" }, report.Parameters.Cast<IReportParameter>().Select(p => p.Name));
			Assert.Equal(new[] { "Sales region", "Year", "Rate", "Active", "Since", "City" }, report.Parameters.Cast<IReportParameter>().Select(p => p.Label));
			// The RDL data types String, Integer, Float, Boolean and DateTime map to string, int,
			// float, bool and DateTime.
			Assert.Equal(new[] { typeof(string), typeof(int), typeof(float), typeof(bool), typeof(DateTime), typeof(string) },
				report.Parameters.Cast<SqlReportParameter>().Select(p => p.Type));
			IReportParameter region = report.Parameters["Region"], city = report.Parameters["City"];
			// Each valid value takes the RDL label as its Name and the value as its Value, e.g.
			// label "East side" with value "East".
			Assert.Equal(new[] { "East side:East", "West side:West" }, region.ValidValues.Cast<ReportParameterValue>().Select(v => v.Name + ":" + v.Value));
			// Defaults surface as the parameter's value in text form, e.g. Rate's 1.5 as "1.5".
			Assert.Equal("2020", report.Parameters["Year"].Value.Value);
			Assert.Equal("1.5", report.Parameters["Rate"].Value.Value);
			// Region sets neither Nullable nor AllowBlank, so it is required; Since sets both, so
			// it is not.
			Assert.True(region.IsRequired);
			Assert.False(report.Parameters["Since"].IsRequired);
			// City's valid values come from a dataset queried with @region, which makes Region its
			// one dependency, the same object the collection returns.
			Assert.Same(region, Assert.Single(city.Dependencies.Cast<IReportParameter>()));
			// Region has no value yet, so City cannot be resolved and the report cannot run.
			Assert.True(city.HasOutstandingDependencies);
			Assert.False(report.IsRunnable);

			// The contextual parameter is kept apart, filled from the report context.
			Assert.Null(report.Parameters["User"]);
			Assert.Contains("User=tester", StandInReportServer.Render(report, report.SupportedFormats["HtmlFragment"], out _));

			// Setting the value alone is not enough; RefreshParameters has to run before City and
			// the report count as ready.
			region.Value = new ReportParameterValue("West");
			report.RefreshParameters();
			Assert.False(city.HasOutstandingDependencies);
			Assert.True(report.IsRunnable);

			// A clone loads parameters of its own: a value given to it leaves the original's alone.
			SqlReport clone = (SqlReport)report.Clone(false, true);
			Assert.Equal(path, clone.Path);
			Assert.Equal(report.ModifiedDate, clone.ModifiedDate);
			clone.Parameters["Region"].Value = new ReportParameterValue("East");
			Assert.Equal("West", region.Value.Value);

			// The builder uses the path as the report's Id and gives the same six parameters,
			// again without User.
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
			// A fresh name leaves the report with no recorded runs, which the first cost estimate
			// below depends on.
			string path = StandInReportServer.Publish(version, "Render" + Guid.NewGuid().ToString("N"));
			SqlReport report = SqlReport.GetInstance(path);
			report.Parameters["Region"].Value = new ReportParameterValue("West");

			// With no run recorded, the estimate renders once and gives that time.
			ReportCost cost = report.EstimateCost();
			Assert.True(cost.AverageSeconds > 0);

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
				// Render also asserts the single logo resource, so each format must carry the
				// embedded image.
				string page = StandInReportServer.Render(report, format, out string mimeType);
				Assert.Contains("<h1>" + path + "</h1>", page);
				Assert.Contains("<p>Format: " + formats[format.Name][0] + "</p>", page);
				Assert.Contains("<li>Region=West</li>", page);
				Assert.Contains("<th>Customer</th><th>Amount</th>", page);
				Assert.Equal(formats[format.Name][1], mimeType);
				// The session id is pulled from each page to show which server session served it.
				sessions.Add(Regex.Match(page, "Session: ([^<]*)").Groups[1].Value);
			}
			// Every render had the same values, so all of them after the first reused its session.
			Assert.Single(sessions);
			// The estimate now comes from the runs recorded, which took different times.
			Assert.True(report.EstimateCost().StdDevSeconds > 0);

			// RenderText and RenderBinary write the same rendered page to a text writer and a
			// binary writer.
			StringWriter text = new StringWriter();
			report.RenderText(text, report.SupportedFormats["HtmlFragment"]);
			Assert.Contains("Format: HTML4.0", text.ToString());
			MemoryStream binary = new MemoryStream();
			report.RenderBinary(new BinaryWriter(binary), report.SupportedFormats["PDF"]);
			Assert.Contains("Format: PDF", Encoding.UTF8.GetString(binary.ToArray()));

			report.Parameters["Region"].Value = new ReportParameterValue("East");
			// A changed parameter value must not reuse the earlier session, so its id is absent
			// from this page.
			string other = StandInReportServer.Render(report, report.SupportedFormats["HtmlFragment"], out _);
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

			// GetInstance does not fail for an unknown path; the server's error arrives only when
			// Parameters or Render first reach the server.
			SqlReport missing = SqlReport.GetInstance("/Tests" + version + "/Missing");
			SoapException error = Assert.Throws<SoapException>(() => missing.Parameters);
			Assert.Contains("'/Tests" + version + "/Missing' cannot be found", error.Message);
			Assert.Throws<SoapException>(() => missing.Render(missing.SupportedFormats["HtmlFragment"]));

			// A failed report leaves the rest of the process working: another report still renders
			// afterwards.
			SqlReport report = SqlReport.GetInstance(path);
			report.Parameters["Region"].Value = new ReportParameterValue("East");
			Assert.Contains("<th>Customer</th>", StandInReportServer.Render(report, report.SupportedFormats["HtmlFragment"], out _));
			// ModifiedDate of the missing report gives DateTime.MinValue instead of throwing.
			Assert.Equal(DateTime.MinValue, missing.ModifiedDate);
		}

		/// <summary>The 2008 adapter renders a second time in the execution of the first, with the values given.</summary>
		[Fact]
		public void A2008AdapterRendersEachCallWithItsOwnValues()
		{
			StandInReportServer.Use("2008");
			string path = StandInReportServer.Publish("2008", "Again");
			// Renders through the adapter directly, with a value list it builds, rather than
			// through SqlReport.
			ReportingServiceAdapter adapter = StandInReportServer.Adapter("2008");
			SqlOutputFormat format = (SqlOutputFormat)SqlReport.GetInstance(path).SupportedFormats["HtmlFragment"];
			foreach (string region in new[] { "West", "East" })
			{
				IList parameters = adapter.NewParameterValueList();
				parameters.Add(adapter.NewParameterValue("Region", region));
				// Each pass renders with its own region, West then East, and its page must show
				// only that value.
				using (SqlRenderedReport rendered = adapter.RenderReport(path, parameters, format, null))
				{
					StringWriter page = new StringWriter();
					rendered.Write(page);
					Assert.Contains("<li>Region=" + region + "</li>", page.ToString());
				}
			}
		}

		/// <summary>The reader that takes a text out of a rendered page.</summary>
		[Fact]
		public void FilteredReaderDropsTheTextWhereverItStands()
		{
			// In "aab" the first "a" is a false start; the match at the second character is
			// dropped, leaving "a".
			Assert.Equal("a", new FilteredStreamReader("ab", new StringReader("aab")).ReadToEnd());
			// ShortReads splits "a<x>bcdefgh" into reads of "a<x", ">bc" and so on, so the
			// filtered text straddles two reads and is still removed.
			Assert.Equal("abcdefgh", new FilteredStreamReader("<x>", 1, new ShortReads("a<x>bcdefgh")).ReadToEnd());
			// ReadLine stops at the newline after filtering, so "axb\nc" gives "ab".
			Assert.Equal("ab", new FilteredStreamReader("x", new StringReader("axb\nc")).ReadLine());
		}

		/// <summary>A reader that gives at most three characters a read, as a network stream may.</summary>
		class ShortReads : StringReader
		{
			public ShortReads(string text) : base(text) { }

			public override int Read(char[] buffer, int index, int count)
			{
				// The count is capped at three characters, so each read returns at most three and
				// a filtered text can be split between calls.
				return base.Read(buffer, index, Math.Min(count, 3));
			}
		}

		/// <summary>The 2008 adapter renders through the execution service, whose URL the settings must give.</summary>
		[Fact]
		public void A2008ServerWithoutAnExecutionUrlRendersNothing()
		{
			// Only the execution URL is emptied; Publish still works because Adapter passes the
			// execution URL itself instead of reading it from the settings.
			StandInReportServer.Use("2008", "");
			SqlReport report = SqlReport.GetInstance(StandInReportServer.Publish("2008", "NoExecutionUrl"));
			// Opening the report succeeds, but rendering needs the execution service and fails
			// with the settings' message.
			ApplicationException error = Assert.Throws<ApplicationException>(() => report.Render(report.SupportedFormats["HtmlFragment"]));
			Assert.StartsWith("The executionUrl value must be set", error.Message);
		}

	}
}

using System;
using System.Net;
using System.Text.RegularExpressions;
using OBSAVEL.Reporting.Tests.SqlServerReportingServices;
using Xunit;

namespace OBSAVEL.Reporting.Tests.WebUI
{
	/// <summary>Viewing a report of the stand-in report server in the example site's View.aspx, inline and in its frame.</summary>
	[Collection(StandInReportServer.Collection)]
	public class ViewerTests
	{
		const string View = "View.aspx?report=Tests2000/Viewer&p.Region=East&p.Year=1999&p.Rate=2.5&by=";

		/// <summary>
		/// Publishes the sample report as /Tests2000/Viewer without its contextual parameter User: the site names no
		/// report context, and the plain one has no UserName to fill it from.
		/// </summary>
		static ViewerTests()
		{
			StandInReportServer.Publish("2000", "Viewer", Regex.Replace(StandInReportServer.Rdl, "<ReportParameter Name='User'>.*?</ReportParameter>", ""));
		}

		[Theory]
		[InlineData("as tag attributes")]
		[InlineData("in markup")]
		[InlineData("from code")]
		public void ViewsAReportInlineWithTheValuesGiven(string by)
		{
			SitePage page = new ExampleSite().Get(View + Uri.EscapeDataString(by) + "&format=HtmlFragment5");
			// Year has a default (2020), which the value given replaces; Active keeps its own.
			Assert.Contains("<h1>/Tests2000/Viewer</h1><p>Format: HTML5</p>", page.Html);
			Assert.Contains("<li>Region=East</li><li>Year=1999</li><li>Rate=2.5</li><li>Active=true</li>", page.Html);
			Assert.Contains("<th>Customer</th><th>Amount</th>", page.Html);
			Assert.Contains("<option selected>HtmlFragment5</option>", page.Html);
		}

		[Fact]
		public void ViewsAReportInItsFrameAfterTheWaitTemplate()
		{
			ExampleSite site = new ExampleSite();
			SitePage page = site.Get(View + "from%20code&async=1");
			Assert.Contains("<div id='viewer' style='width: 640px; height: 240px; '><p class=\"wait\">Rendering the report&hellip;</p>", page.Html);
			Assert.Contains("function ReportViewer_Refresh", page.Html);
			string frame = page.Find("<iframe src='([^']*)' id='viewer__frame'");
			Assert.DoesNotContain("<li>", page.Html);

			SitePage framed = site.Get("View.aspx" + frame);
			Assert.StartsWith("<html><body style='border: 0px none; margin:0px;'><div>", framed.Html);
			Assert.Contains("<li>Region=East</li><li>Year=1999</li><li>Rate=2.5</li>", framed.Html);

			// The report's image, under the URL that the framed page gives it, is served once.
			Uri resource = new Uri(framed.Address, framed.Find("<img src=\"([^\"]*)\""));
			Assert.Equal(StandInReportServer.Logo, site.DownloadData(resource));
			Assert.Equal("image/png", site.ResponseHeaders[HttpResponseHeader.ContentType]);
			Assert.Empty(site.DownloadData(resource));
		}

		[Fact]
		public void TheImageOfAnInlineReportComesBack()
		{
			ExampleSite site = new ExampleSite();
			SitePage page = site.Get(View + "from%20code");
			Assert.Equal(StandInReportServer.Logo, site.DownloadData(new Uri(page.Address, page.Find("<img src=\"([^\"]*)\""))));
		}

		[Fact]
		public void AReportNameTheServerDoesNotHoldIsAHarmlessMistake()
		{
			ExampleSite site = new ExampleSite();
			SitePage page = site.Get("View.aspx?report=No/Such/Report&async=1&p.Year=1999");
			Assert.Contains("<p class=\"error\">The report No/Such/Report cannot be viewed: The item &#39;/No/Such/Report&#39; cannot be found.</p>", page.Html);
			Assert.DoesNotContain("<iframe", page.Html);
		}
	}
}

/*
 * Posts the Publish action for a new report on the example site and checks the message on the
 * returned page. It then downloads the item of that title from the report server and looks for the
 * site's Product column and its query on example.sale, before deleting the item. The site has to
 * be running separately for this to pass.
 */
using System;
using System.Linq;
using System.Text;
using OBSAVEL.Reporting.SqlServerReportingServices;
using OBSAVEL.Reporting.Tests.SqlServerReportingServices;
using OBSAVEL.Reporting.Tests.WebUI;
using Xunit;

namespace OBSAVEL.Reporting.Tests.Publish
{
	/// <summary>The Publish button of the example site's designer (scripts/start.sh, run by scripts/test.sh, starts the site).</summary>
	public class SitePublishTests
	{
		[Fact]
		public void DesignerPublishesTheReportAndShowsWhereItWent()
		{
			ExampleSite site = new ExampleSite();
			string title = "Published " + Guid.NewGuid().ToString("N");
			SitePage design = site.Post(site.NewReport(title), null, null, "publish", "Publish");
			Assert.Contains("Published to /" + title + " on the report server.", design.Html);

			// The "2000" setting is chosen before the adapter is created.
			StandInReportServer.Use("2000");
			ReportingServiceAdapter adapter = ReportingServiceAdapter.Create();
			string rdl = Encoding.UTF8.GetString(adapter.DownloadReport("/").Single(r => r.Name == title).Data);
			Assert.Contains("<Value>Product</Value>", rdl);
			Assert.Contains("<Value>=Fields!s__Product.Value</Value>", rdl);
			Assert.Contains("from example.sale", rdl);
			adapter.DeleteItem("/" + title);
		}
	}
}

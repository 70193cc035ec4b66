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
		// The example report type's Product column (example/ExampleData.sql): schema column, report type table.
		const string Product = "e0000000-0000-0000-0001-000000000002,e0000000-0000-0000-0003-000000000001";

		[Fact]
		public void DesignerPublishesTheReportAndShowsWhereItWent()
		{
			ExampleSite site = new ExampleSite();
			string title = "Published " + Guid.NewGuid().ToString("N");
			SitePage design = site.Post(site.Get("Default.aspx"), null, null, "newTitle", title, "newType", "E:T", "create", "Create");
			string add = design.Find("name=\"(editor\\$selectColumns\\$[^\"]*availableColumns)\"");
			design = site.Post(design, add, null, add, Product);

			design = site.Post(design, null, null, "publish", "Publish");
			Assert.Contains("Published to /" + title + " on the report server.", design.Html);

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

using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Services.Protocols;
using OBSAVEL.Reporting.SqlServerReportingServices;
using Xunit;

namespace OBSAVEL.Reporting.Tests.SqlServerReportingServices
{
	[Collection(StandInReportServer.Collection)]
	public class ReportServerAdministrationTests
	{
		[Theory]
		[InlineData("2000")]
		[InlineData("2008")]
		public void AdministersTheServer(string version)
		{
			ReportingServiceAdapter adapter = StandInReportServer.Adapter(version);
			adapter.TestConnection();
			// An adapter made without a timeout takes the configured one.
			Assert.Equal(30000, ReportingServiceAdapter.Create(version, null, null, null, int.MinValue).ServiceTimeout);
			// The GUID gives each run its own top folder, so items left by earlier runs on the
			// shared server never meet this one.
			string name = "Admin" + version + "-" + Guid.NewGuid().ToString("N"), folder = "/" + name + "/Reports";
			byte[] rdl = Encoding.UTF8.GetBytes(StandInReportServer.Rdl);

			// EnsureFolder returns one message per folder it had to create, parent first; the
			// repeat call on the next line finds both and returns an empty list.
			Assert.Equal(new[] { "Creating sql report folder: //" + name, "Creating sql report folder: /" + name + "/Reports" }, adapter.EnsureFolder(folder));
			Assert.Empty(adapter.EnsureFolder(folder));
			adapter.CreateDataSource("ds", folder, "reader", "secret", "SQL", "Data Source=127.0.0.1");
			Assert.Equal("DataSource", adapter.GetProperties(folder + "/ds")["Type"]);
			adapter.CreateReport("Sales", folder, false, rdl);
			// Downloading from the top folder still finds the report one level down in Reports,
			// and its bytes come back exactly as uploaded.
			DownloadedReport downloaded = Assert.Single(adapter.DownloadReport("/" + name));
			Assert.Equal("Sales", downloaded.Name);
			Assert.Equal(rdl, downloaded.Data);

			adapter.SetProperties(folder + "/Sales", new Dictionary<string, string> { { "Description", "Monthly sales" } });
			IDictionary<string, string> properties = adapter.GetProperties(folder + "/Sales");
			Assert.Equal("Monthly sales", properties["Description"]);
			Assert.Equal("Sales", properties["Name"]);

			// A transacted adapter queues its changes: the plain adapter gets a SoapException for
			// the new folder until Commit runs, and a report created before Rollback never exists.
			ReportingServiceAdapter batch = StandInReportServer.Adapter(version, true);
			batch.EnsureFolder(folder + "/Committed");
			Assert.Throws<SoapException>(() => adapter.GetProperties(folder + "/Committed"));
			batch.Commit();
			Assert.Equal("Folder", adapter.GetProperties(folder + "/Committed")["Type"]);
			batch = StandInReportServer.Adapter(version, true);
			batch.CreateReport("Dropped", folder, true, rdl);
			batch.Rollback();
			Assert.Throws<SoapException>(() => adapter.GetProperties(folder + "/Dropped"));

			adapter.DeleteItem(folder + "/ds");
			// The second delete of an item already gone must not throw; only the lookup afterwards
			// fails.
			adapter.DeleteItem(folder + "/ds");
			Assert.Throws<SoapException>(() => adapter.GetProperties(folder + "/ds"));
		}
	}
}

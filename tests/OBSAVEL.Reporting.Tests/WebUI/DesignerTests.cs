using System;
using System.Xml;
using System.Reflection;
using OBSAVEL.Reporting.WebUI;
using Xunit;

namespace OBSAVEL.Reporting.Tests.WebUI
{
	/// <summary>The jobs of the example site (scripts/start.sh, run by scripts/test.sh, starts it).</summary>
	public class DesignerTests
	{
		// Columns of the example's report type (example/ExampleData.sql): schema column, report type table.
		const string Region = "e0000000-0000-0000-0001-000000000012,e0000000-0000-0000-0003-000000000002";
		const string CustomerTable = "table: e0000000-0000-0000-0003-000000000002";

		[Fact]
		public void DesignsAReportAndKeepsIt()
		{
			ExampleSite site = new ExampleSite();
			// A column and a whole table from the drop-down of the select grid.
			SitePage design = site.AddColumn(site.NewReport("Designed " + Guid.NewGuid().ToString("N")), CustomerTable);
			Assert.Contains("Design.aspx?id=", design.Address.ToString());

			// Two filters through the picker dialog: its Add has the designer post back with the ticked ids.
			SitePage picker = site.Get(design.Find("window.open\\(&#39;([^&]*)&#39;"));
			picker = site.Post(picker, null, null, "columns$" + ExampleSite.Product, "on", "columns$" + Region, "on", picker.Input("name", "value=\"Add\""), "Add");
			design = site.Post(design, picker.Find("__doPostBack\\('([^']*)'"), picker.Find("__doPostBack\\('[^']*', '([^']*)'"));

			// A label, a filter value (with an empty one, which is left out) and a ticked allowed value, then Save.
			string label = design.Find("name=\"(editor\\$selectColumns\\$ctl01\\$[^\"]*)\" width=\"300px\"");
			design = site.Post(design, null, null, label, "Item", "editor$filterColumns$ctl01$values", "Widget, ,", "editor$filterColumns$ctl02$values", "N", "save", "Save");
			Assert.Contains("Saved.", design.Html);

			SitePage reloaded = new ExampleSite().Get(design.Address.PathAndQuery);
			Assert.Matches("(?s)<td>Product<a>.*<td>Customer Name<a>.*<td>Customer Active</td>.*id=\"editor_filterColumns\".*<td>Product<a>.*<td>Customer Region<a>", reloaded.Html);
			Assert.Equal("Item", reloaded.Input("value", "name=\"" + label + "\""));
			Assert.Equal("Widget", reloaded.Input("value", "name=\"editor$filterColumns$ctl01$values\""));
			Assert.Contains("checked", reloaded.Input("checked", "value=\"N\""));
		}

		[Fact]
		public void WebUISectionPlacesTheColumnsAndChoosesTheAddControl()
		{
			Assert.Equal(new object[] { ColumnLocation.Default, ColumnLocation.Default, ColumnSelectionMethod.Default }, Read("<webui/>"));
			Assert.Equal(new object[] { ColumnLocation.Last, ColumnLocation.First, ColumnSelectionMethod.Picker },
				Read("<webui><columns deleteLocation=\"Last\" moveUpDownLocation=\"First\" columnSelector=\"Picker\"/></webui>"));
		}

		/// <summary>The delete and move columns' locations and the add control of a webui section.</summary>
		static object[] Read(string section)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(section);
			object settings = new Settings().Create(null, null, document.DocumentElement);
			Func<string, object> get = name => typeof(Settings).GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(settings);
			return new[] { get("DeleteColumnLocation"), get("MoveUpDownColumnLocation"), get("ColumnSelector") };
		}
	}
}

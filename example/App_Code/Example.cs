// The example site's classes: the report being designed, kept between the designer's requests, and the column picker page.
using System;
using System.Collections.Generic;
using System.Web;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Reporting.WebUI;
using OBSAVEL.Web.UI;

namespace Example
{
	/// <summary>
	/// Keeps the report being designed in Session between the designer's requests.
	/// </summary>
	public static class Design
	{
		/// <summary>The report with the id: loaded afresh on a first request, the one kept in Session on a postback.</summary>
		public static Report Open(HttpContext context, string id, bool postBack)
		{
			string key = "Example.Design:" + id;
			Report report = postBack ? context.Session[key] as Report : null;
			if (report != null)
				return report;
			report = Report.GetInstance(id);
			if (report == null || report.Type == null)
				throw new HttpException(404, "There is no report " + id + ".");
			context.Session[key] = report;
			return report;
		}
	}

	/// <summary>The column picker dialog: its columns are the DialogArgument of the grid that opened it.</summary>
	public class AddColumnsPage : BaseDialogPage, IColumnSelectorPage
	{
		public Dictionary<ReportTypeTable, ReportTypeColumnList> AvailableColumnsPerReportTypeTable
		{
			get { return DialogArgument as Dictionary<ReportTypeTable, ReportTypeColumnList> ?? new Dictionary<ReportTypeTable, ReportTypeColumnList>(); }
		}
	}
}

<%@ Page Language="C#" %>
<%@ Import Namespace="OBSAVEL.Reporting.Design" %>
<!DOCTYPE html>
<html>
<head><title>Design a report</title></head>
<body>
<form id="form" runat="server">
<p><a href="Default.aspx">Reports</a></p>
<h1><asp:Literal ID="reportTitle" runat="server"/></h1>
<obs:Form ID="editor" runat="server">
<h2>Columns</h2>
<rpt:ReportColumnEditor ID="selectColumns" runat="server"/>
<h2>Filters</h2>
<rpt:ReportColumnEditor ID="filterColumns" runat="server" ColumnSelector="Picker"/>
<h2>Prompts</h2>
<rpt:ReportColumnEditor ID="parameterColumns" runat="server"/>
<h2>Groups</h2>
<rpt:ReportColumnEditor ID="groupColumns" runat="server"/>
<h2>Sort</h2>
<rpt:ReportColumnEditor ID="orderColumns" runat="server"/>
</obs:Form>
<p><asp:Button ID="save" runat="server" Text="Save" OnClick="Save"/> <asp:Button ID="publish" runat="server" Text="Publish" OnClick="Publish"/> <asp:Label ID="message" runat="server"/></p>
</form>
</body>
</html>
<script runat="server">
Report report;

// Before the grids' Init, which hides a grid without columns; set on every request (the grids keep no data source).
void Page_PreInit(object sender, EventArgs e)
{
	report = Example.Design.Open(Context, Request.QueryString["id"], IsPostBack);
	selectColumns.ReportColumns = report.SelectColumns;
	filterColumns.ReportColumns = report.FilterColumns;
	parameterColumns.ReportColumns = report.ParameterColumns;
	groupColumns.ReportColumns = report.GroupColumns;
	orderColumns.ReportColumns = report.OrderColumns;
}

void Page_Load(object sender, EventArgs e)
{
	reportTitle.Text = Server.HtmlEncode(report.Title);
	if (!IsPostBack)
		DataBind();
}

void Save(object sender, EventArgs e)
{
	editor.UpdateSource(true);
	report.CommitChanges();
	message.Text = "Saved.";
}

// Publishes the design as it stands to the report server (its path is "~/" + title there), and saves it with that path.
void Publish(object sender, EventArgs e)
{
	editor.UpdateSource(true);
	report.Publish();
	report.CommitChanges();
	message.Text = "Published to " + Server.HtmlEncode(OBSAVEL.Reporting.SqlServerReportingServices.ReportingServiceUtil.ResolvePath(report.Path)) + " on the report server.";
}
</script>

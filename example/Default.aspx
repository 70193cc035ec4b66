<%@ Page Language="C#" %>
<%@ Import Namespace="OBSAVEL.Reporting.Design" %>
<!DOCTYPE html>
<html>
<head><title>Reports</title></head>
<body>
<form id="form" runat="server">
<h1>Reports</h1>
<asp:Repeater ID="reports" runat="server">
<HeaderTemplate><ul></HeaderTemplate>
<ItemTemplate><li><%# Line((Report)Container.DataItem) %></li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
<h2>New report</h2>
<p>
Title <asp:TextBox ID="newTitle" runat="server"/>
Type and format <asp:DropDownList ID="newType" runat="server"/>
<asp:Button ID="create" runat="server" Text="Create" OnClick="Create"/>
<asp:Label ID="message" runat="server"/>
</p>
</form>
<form action="View.aspx" method="get">
<h2>View a report of the report server</h2>
<p>Name <input name="report"/> <input type="submit" value="View"/></p>
</form>
</body>
</html>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
	if (!IsPostBack)
	{
		foreach (ReportType type in ReportType.All)
		{
			if (type.IsEditable)
				foreach (ReportFormat format in type.Formats)
					newType.Items.Add(new ListItem(type.Name + " - " + format.Name, type.Id + ":" + format.Id));
		}
	}
	reports.DataSource = Report.GetReports();
	reports.DataBind();
}

string Line(Report report)
{
	return "<a href=\"Design.aspx?id=" + report.Id + "\">" + Server.HtmlEncode(report.Title) + "</a> ("
		+ Server.HtmlEncode(report.Type.Name) + ", " + Server.HtmlEncode(report.Format.Name) + ")"
		+ (report.Path == null ? "" : " <a href=\"View.aspx?report=" + Server.UrlEncode(report.Path.TrimStart('~', '/')) + "\">view</a>");
}

void Create(object sender, EventArgs e)
{
	string title = newTitle.Text.Trim();
	if (title.Length == 0 || !Report.IsUniqueTitle(title) || newType.SelectedItem == null)
	{
		message.Text = "Give the report a title of its own.";
		return;
	}
	string[] ids = newType.SelectedValue.Split(':');
	Report report = new Report();
	report.Title = title;
	report.Type = ReportType.GetInstance(ids[0][0]);
	report.Format = ReportFormat.GetInstance(ids[1][0]);
	report.CommitChanges();
	Response.Redirect("Design.aspx?id=" + report.Id);
}
</script>

<%@ Page Language="C#" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="OBSAVEL.Reporting" %>
<%@ Import Namespace="OBSAVEL.Reporting.SqlServerReportingServices" %>
<%@ Import Namespace="OBSAVEL.Reporting.WebUI" %>
<!DOCTYPE html>
<html>
<head><title>View a report</title></head>
<body>
<h1>View a report</h1>
<form method="get" action="View.aspx">
<p>
Report <input name="report" value="<%= Html(name) %>"/>
Format <select name="format"><% if (report != null) foreach (OutputFormat f in report.SupportedFormats) { %><option<%= f.Name == format ? " selected" : "" %>><%= Html(f.Name) %></option><% } %></select>
Parameters given <select name="by"><% foreach (string way in new[] { "as tag attributes", "in markup", "from code" }) { %><option<%= way == by ? " selected" : "" %>><%= way %></option><% } %></select>
<label><input type="checkbox" name="async" value="1"<%= async ? " checked" : "" %>/> in a frame</label>
</p>
<p><% if (report != null) foreach (IReportParameter p in report.Parameters) { %>
<label><%= Html(p.Label ?? p.Name) %> <input name="p.<%= Html(p.Name) %>" value="<%= Html(values.ContainsKey(p.Name) ? values[p.Name] : "") %>" placeholder="<%= Html(Defaults(p)) %>"/></label>
<% } %></p>
<p><input type="submit" value="View"/> <a href="Default.aspx">Reports</a></p>
</form>
<% if (error != null) { %><p class="error"><%= Html(error) %></p><% } %>
<form id="view" runat="server"><asp:PlaceHolder ID="place" runat="server"/></form>
</body>
</html>
<script runat="server">
// The report named in the query string, in the chosen format, with the values of its parameters entered above; the
// viewer is written as markup (tag attributes or a <Parameters> element carry the values) or gets them from code. It sits
// in a server form, where the page writes the script that its frame calls.
string name, format, by, error;
bool async;
SqlReport report;
Dictionary<string, string> values = new Dictionary<string, string>();

void Page_Load(object sender, EventArgs e)
{
	name = (Request.QueryString["report"] ?? "").Trim().TrimStart('~', '/');
	format = Request.QueryString["format"] ?? "HtmlFragment";
	by = Request.QueryString["by"] ?? "as tag attributes";
	async = Request.QueryString["async"] == "1";
	if (name.Length == 0)
		return;
	try
	{
		report = SqlReport.GetInstance("~/" + name);
		foreach (IReportParameter parameter in report.Parameters)
		{
			string value = Request.QueryString["p." + parameter.Name];
			if (!String.IsNullOrEmpty(value))
				values[parameter.Name] = value;
		}
	}
	catch (Exception x)
	{
		report = null;
		error = "The report " + name + " cannot be viewed: " + x.Message;
		return;
	}
	if (report.SupportedFormats[format] == null)
		format = "HtmlFragment";

	string markup = "<rpt:ReportViewer ID=\"viewer\" runat=\"server\" ReportName=\"" + Html(name) + "\" FormatName=\"" + Html(format)
		+ "\" RenderAsync=\"" + async + "\" WaitTemplate=\"~/Wait.ascx\" InitialWidth=\"640px\" InitialHeight=\"240px\"";
	if (by == "as tag attributes")
		foreach (KeyValuePair<string, string> value in values)
			markup += " " + value.Key + "=\"" + Html(value.Value) + "\"";
	markup += ">";
	if (by == "in markup")
	{
		markup += "<Parameters>";
		foreach (KeyValuePair<string, string> value in values)
			markup += "<rpt:ReportViewerParameter Name=\"" + Html(value.Key) + "\" Value=\"" + Html(value.Value) + "\"/>";
		markup += "</Parameters>";
	}
	// Mono's ParseControl compiles the markup with line pragmas that name no file, and without the framework assembly.
	place.Controls.Add(ParseControl("<%@ Control LinePragmas=\"false\" %><%@ Assembly Name=\"OBSAVEL.Framework\" %>" + markup + "</rpt:ReportViewer>"));
	if (by == "from code")
	{
		ReportViewer viewer = (ReportViewer)place.FindControl("viewer");
		foreach (KeyValuePair<string, string> value in values)
		{
			ReportViewerParameter parameter = new ReportViewerParameter();
			parameter.Name = value.Key;
			parameter.Value = value.Value;
			viewer.Parameters.Add(parameter);
		}
	}
}

/// <summary>The default values of the parameter, as a hint in its box.</summary>
static string Defaults(IReportParameter parameter)
{
	List<string> defaults = new List<string>();
	foreach (ReportParameterValue value in parameter.Values)
		defaults.Add(Convert.ToString(value.Value));
	return String.Join(", ", defaults);
}

static string Html(string text)
{
	return HttpUtility.HtmlAttributeEncode(text ?? "");
}
</script>

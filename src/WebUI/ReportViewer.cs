/*
 * Web control that renders a report inline, or with RenderAsync into an iframe filled by a second
 * request to the same page. Each render stores the report's resources in session state under keys
 * built from a fresh request id. Async renders also store the report and format there. Follow-up
 * requests carrying "__report__" are caught by InterceptSpecialRequests, which writes the frame or
 * resource and ends the response. The handlers are static and reach the current request through
 * FauxPage. ParseChildren(true) lets markup set properties such as Parameters.
 */
namespace OBSAVEL.Reporting.WebUI {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.SessionState;
    using System.Text.RegularExpressions;
    using OBSAVEL.Web.UI;
    using OBSAVEL.Reporting;

    [ParseChildren(true)]
    public class ReportViewer : OBSAVEL.Web.UI.BaseControl, IPostBackEventHandler {
        private ReportViewerParameterList parameters;
        private IReport report;
        private Regex widthEx = new Regex(@"WIDTH:\d+.\d+mm|\<TD WIDTH\=\""100\%\"" HEIGHT=\""0\""\>\<\/TD\>");

        /// <summary>
        /// Constructing the control also checks for a special request, so a page with a viewer
        /// serves these requests without the module.
        /// </summary>
        public ReportViewer() {
            InterceptSpecialRequests();
        }

        /// <summary>
        /// A "__resource__" key selects the resource handler, and any other special request is
        /// treated as the async report frame.
        /// </summary>
        internal static void InterceptSpecialRequests()  {
            if (!IsSpecialRequest) return;
            
            if (Request.QueryString["__resource__"] != null) HandleResourceRequest();
            else HandleAsyncReportRequest();
        }
        
        public string ReportName {
            get { return (string)this.ViewState["ReportName"]; }
            set { this.ViewState["ReportName"] = value; }
        }

        public ReportViewerParameterList Parameters {
            // Creates the default list through the setter, so it too is attached to this control's
            // Controls.
            get { return this.parameters ?? (this.Parameters = new ReportViewerParameterList()); }
            // Detaches the old list's parameter controls from Controls and attaches the new list's
            // controls.
            set {
                if (this.parameters != null) this.parameters.ControlsToSync = null;
                if (value != null) value.ControlsToSync = this.Controls;

                this.parameters = value;
            }
        }

        public bool AllowCaching {
            get {
                // Only SqlReport has a caching flag; for other reports the getter returns true and
                // the setter does nothing.
                SqlServerReportingServices.SqlReport sqlReport = this.Report as SqlServerReportingServices.SqlReport;
                return sqlReport != null ? sqlReport.AllowCaching : true;
            }
            set {
                SqlServerReportingServices.SqlReport sqlReport = this.Report as SqlServerReportingServices.SqlReport;
                if (sqlReport != null) {
                    sqlReport.AllowCaching = value;
                }
            }
        }

        public IReport Report {
            get {
                // Resolved on first read from ReportName. An empty or missing name leaves the
                // report null unless it was set directly.
                if (this.report == null && this.ReportName != null && this.ReportName.Length > 0) {
                    string name;
            
                    // Names without a leading '~' are made app-relative, so "Sales/Summary.rdl"
                    // becomes "~/Sales/Summary.rdl".
                    if (this.ReportName[0] == '~')
                        name = ReportName;
                    else
                        name = "~/" + ReportName;
                
                    this.report = SqlServerReportingServices.SqlReport.GetInstance(name);
                    // A report with parameters is replaced by Clone(false, true), and the
                    // attribute values below are set on that clone.
                    if (this.report.Parameters.Count > 0) this.report = (SqlServerReportingServices.SqlReport) ((SqlServerReportingServices.SqlReport)this.report).Clone(false, true);
                    IReportParameter parameter;
                    // Each control attribute whose key matches a report parameter name becomes
                    // that parameter's value; other attributes are ignored.
                    foreach (string attributeKey in this.Attributes.Keys) {
                        parameter = this.report.Parameters[attributeKey];
                        if (parameter != null) parameter.Value = new ReportParameterValue(this.Attributes[attributeKey]);
                    }
                }
                
                return this.report;
            }
            set {
                this.report = value;
            }
        }

        public String FormatName {
            get { return (string) this.ViewState["FormatName"]; }
            set { this.ViewState["FormatName"] = value; }
        }

        public OutputFormat Format {
            // Looks the format up by the name kept in ViewState. The setter throws for a format
            // the report does not list, and it stores only the format's Name.
            get { return this.Report.SupportedFormats[this.FormatName]; }
            set {
                if (!this.Report.SupportedFormats.Contains(value)) throw new ArgumentOutOfRangeException("value", value, "The specified format, " + value + ",is not supported for this report");

                this.FormatName = value.Name;
            }
        }

        public string WaitTemplate {
            get { return (string) this.ViewState["WaitTemplate"]; }
            set { this.ViewState["WaitTemplate"] = value; }
        }
        
        public Unit InitialWidth {
            get {
                 // An unset value reads as Unit.Empty, which Render leaves out of the style.
                 object widthObject = this.ViewState["InitialWidth"];
                 return widthObject == null ? Unit.Empty : (Unit) widthObject;
            }
            set { this.ViewState["InitialWidth"] = value; }
        }
        
        public Unit InitialHeight {
            get { 
                object heightObject = this.ViewState["InitialHeight"];
                return heightObject == null ? Unit.Empty : (Unit) heightObject;
            }
            set { this.ViewState["InitialHeight"] = value; }
        }
        
        public bool RenderAsync {
            get {
                object renderAsyncObject = this.ViewState["RenderAsync"];
                return renderAsyncObject == null ? false : (bool) renderAsyncObject;
            }
            set { this.ViewState["RenderAsync"] = value; }
        }

        /// <summary>
        /// Writes the rendered report and stores each of its resources in session under a key
        /// containing `requestId`, where HandleResourceRequest finds it. The rendered result is
        /// disposed afterwards.
        /// </summary>
        private static void RenderReport(HtmlTextWriter writer, IReport report, OutputFormat renderFormat, string requestId, string linkTarget) {
            if (renderFormat is IHtmlOutputFormat) {
                IHtmlOutputFormat resourceControledFormat = (IHtmlOutputFormat)renderFormat.Clone();
                // The URL ends in an empty "__resource__=" and carries the current query string
                // with "__report__", "__client__" and "__req__" pairs blanked. For example,
                // "a=1&__req__=x" leaves "a=1&".
                resourceControledFormat.ResourceUrl = "?" + OBSAVEL.Web.UI.Format.QueryString("__report__={0}&__req__={1}", report.Id, requestId) + "&" + Regex.Replace(Page.Request.QueryString.ToString(), "__(report|client|req)__=[^&]*", "") + "&__resource__=";
                // The async frame passes "_top"; inline renders pass null and keep the format's
                // own target.
                if (linkTarget != null) resourceControledFormat.LinkTarget = linkTarget;
                renderFormat = (OutputFormat) resourceControledFormat;    
            }
            
            using (RenderedReport rendered = report.Render(renderFormat)) {
                foreach(ReportResource resource in rendered.Resources) {
                    Page.Session[GetSessionKey(report.Id, resource.Id, requestId)] = resource;
                }

                rendered.Write(writer);
            }
        }

        protected override void OnPreRender(EventArgs e) {
            base.OnPreRender(e);
            if (this.RenderAsync) {
                // The fixed key makes several viewers on one page emit the script once. The script
                // hides the wait element and sizes the iframe to its document.
                base.Page.ClientScript.RegisterClientScriptBlock(typeof(ReportViewer), "ReportViewer_Refresh",
                    @"	<script languge='javascript'>
						function ReportViewer_Refresh(frameId, waitId)
						{
							var waitEl = document.getElementById(waitId);
							waitEl.style.display = 'none';

							var frame = window.frames[frameId];
							var frameBody = frame.document.body;
							var frameEl = document.getElementById(frameId);
							
							frameEl.style.height = frameBody.scrollHeight + 'px';
							frameEl.style.width = frameBody.scrollWidth + 'px';
						}
						</script>");
                
                // Added as a child so base.Render writes it inside the placeholder div.
                if (this.WaitTemplate != null && this.WaitTemplate != "") this.Controls.Add(base.Page.LoadControl(this.WaitTemplate));
            }
        }

        protected override void Render(HtmlTextWriter writer) {
            // Viewers that are hidden or have no resolvable report write nothing.
            if (!this.Visible || this.Report == null) return;
            
            // Copies each viewer parameter's string value into the report parameter with the same
            // name.
            if (Parameters != null) {
                foreach (ReportViewerParameter parameter in Parameters)
                    Report.Parameters[parameter.Name].Value = new ReportParameterValue(parameter.Value);
            }
            
            // A new id per render keeps the session entries of separate renders apart, even for
            // the same report.
            string requestId = Guid.NewGuid().ToString();
            
            if (this.RenderAsync) {
                // Parked for the iframe request, which reads the entry once and removes it.
                Page.Session[GetSessionKey(this.Report.Id, requestId)] = new object[]{ this.Report, this.Format };

                string sourceUrl = "?" + OBSAVEL.Web.UI.Format.QueryString("__report__={0}&__client__={1}&__req__={2}", this.Report.Id, this.ClientID, requestId);
                
                string style = "";
                
                if (this.InitialWidth != Unit.Empty) style += "width: " + this.InitialWidth.ToString() + "; ";
                if (this.InitialHeight != Unit.Empty) style += "height: " + this.InitialHeight.ToString() + "; ";
                
                // The iframe starts at 1px. Its onload hides the div with id ClientID, which holds
                // the wait template, and resizes the frame.
                writer.Write(@"<iframe src='{0}' id='{1}__frame' name='{1}__frame' onload='ReportViewer_Refresh(""{1}__frame"", ""{1}"");' style='width:1px; height:1px; border: 0px'></iframe>
					<div id='{1}' style='{2}'>", 
                    sourceUrl, 
                    this.ClientID, 
                    style
                );

                base.Render(writer);
                writer.Write("</div>");                
                
            } else {
                RenderReport(writer, this.Report, this.Format, requestId, null);
			}
		}

        /// <summary>
        /// The "rpt" and "res" prefixes keep the two kinds of entry apart. With request "r", report
        /// "7" and resource "img", the keys are "reportviewer:rpt:r:7" and
        /// "reportviewer:res:r:7/img".
        /// </summary>
        private static string GetSessionKey(string reportId, string requestId) {
            return "reportviewer:rpt:" + requestId + ":" + reportId;
        }
        
        private static string GetSessionKey(string reportId, string resourceId, string requestId) {
            return "reportviewer:res:" + requestId + ":" + reportId + "/" + resourceId;
        }

        public static bool IsSpecialRequest {
            get {
                // Nothing is special outside an HTTP context. Otherwise the query must name a
                // report and the request must not be a postback.
                HttpContext context = HttpContext.Current;
                if (context == null)
                    return false;
                else
                    return context.Request.QueryString["__report__"] != null && !Page.IsPostBack;
            }
        }

        /// <summary>
        /// Gives static code Page-style Request, Response and Session access.
        /// </summary>
        private static FauxPage Page {
            get {
                return FauxPage.Instance;
            }
        }

        private static HttpRequest Request {
            get {
                return HttpContext.Current.Request;
            }
        }
        
        private static void HandleAsyncReportRequest() {
            string reportId = Request.QueryString["__report__"];
            string clientId = Request.QueryString["__client__"];
            string requestId = Request.QueryString["__req__"];
            
            string sessionKey = GetSessionKey(reportId, requestId);
            
            object[] outputInfo = (object[]) Page.Session[sessionKey];
            // Response.End throws ThreadAbortException, so nothing after it runs when the entry is
            // missing.
            if (outputInfo == null) Page.Response.End();
            // Removing the entry means each request id renders only once.
            Page.Session.Remove(sessionKey);
            
            Page.Response.Cache.SetCacheability(HttpCacheability.Private);
            Page.Response.Cache.SetExpires(DateTime.Now.AddDays(7));
            
            IReport report = (IReport) outputInfo[0];
            OutputFormat renderFormat = (OutputFormat) outputInfo[1];

            using (HtmlTextWriter writer = new HtmlTextWriter(Page.Response.Output)) {
                // Wraps the report in a minimal page; "_top" makes report links navigate the whole
                // window instead of the frame.
                writer.WriteLine("<html><body style='border: 0px none; margin:0px;'><div>");
                RenderReport(writer, report, renderFormat, requestId, "_top");
                writer.WriteLine("</div></body></html>");
                writer.Flush();
            }
            
            Page.Response.End();
        }

        private static void HandleResourceRequest() {
            string reportId = Request.QueryString["__report__"];
            string resourceId = Request.QueryString["__resource__"];
            string requestId = Request.QueryString["__req__"];
            
            string sessionKey = GetSessionKey(reportId, resourceId, requestId);
            
            ReportResource resource = (ReportResource) Page.Session[sessionKey];
            // Ends the same way when the resource is missing or was already served.
            if (resource == null) Page.Response.End();
            
            Page.Response.Cache.SetCacheability(HttpCacheability.Private);
            Page.Response.Cache.SetExpires(DateTime.Now.AddDays(7));
            Page.Response.ContentType = resource.MimeType;
            Page.Response.BinaryWrite(resource.Contents);
            
            // The entry is kept if the client disconnected, so the resource can be requested
            // again.
            if (Page.Response.IsClientConnected) Page.Session.Remove(sessionKey);
            
            Page.Response.End();
        }
        
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {}

        private class FauxPage {
            /// <summary>
            /// Holds no state; each property reads HttpContext.Current at call time.
            /// </summary>
            public static readonly FauxPage Instance = new FauxPage();

            public HttpRequest Request {
                get {
                    return HttpContext.Current.Request;
                }
            }

            public HttpResponse Response {
                get {
                    return HttpContext.Current.Response;
                }
            }

            public HttpSessionState Session {
                get {
                    return HttpContext.Current.Session;
                }
            }
            
            public bool IsPostBack {
                get {
                    // Casts the current handler to Page, so this requires a page to be handling
                    // the request.
                    return ((Page)HttpContext.Current.Handler).IsPostBack;
                }
            }
        }

        public static string GetRdlDrillDownLink(params string[] groupFields) {
            return "";
        }
    }
}

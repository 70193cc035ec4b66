/*
 * Wraps a Report together with the current web request for code that evaluates a report.
 * CreateContext builds either the type named in Settings.Current.ContextType, created by
 * reflection, or a plain ReportContext, and then attaches the report. Request and HostUrl read
 * HttpContext.Current and return null outside a web request.
 */
using System;
using System.Web;
using OBSAVEL.Util;

namespace OBSAVEL.Reporting.Design
{
    public class ReportContext
    {
        private Report report;

	    /// <summary>
	    /// The configured type must derive from ReportContext and have a parameterless constructor,
	    /// because it is created with an empty argument array and then cast. The report is assigned
	    /// after construction, so a subclass constructor still sees Report as null.
	    /// </summary>
	    internal static ReportContext CreateContext(Report report)
	    {
		    ReportContext reportContext = null;
		    if (Settings.Current.ContextType != null) {
			    reportContext = (ReportContext)ReflectionUtil.CreateObject(Settings.Current.ContextType, new object[0]);
		    }
		    else {
			    reportContext = new ReportContext();
		    }
            reportContext.report = report;
            return reportContext;
        }

        public Report Report
        {
            get { return report; }
        }

        public HttpRequest Request
        {
            get
            {
                if (HttpContext.Current != null)
                    return HttpContext.Current.Request;
                return null;
            }
        }

        public string HostUrl
        {
            get
            {
                HttpContext ctx = HttpContext.Current;
                if (ctx == null)
                    return null;
                // For .asmx web-service calls the page's referring URL is returned, not the
                // service URL, unless no Referer header was sent.
                if (ctx.Request.FilePath.EndsWith(".asmx") && ctx.Request.UrlReferrer != null)
                    return ctx.Request.UrlReferrer.ToString();
                return ctx.Request.Url.ToString();
            }
        }
    }
}

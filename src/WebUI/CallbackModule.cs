/*
 * HTTP module that runs ReportViewer.InterceptSpecialRequests before each request's handler
 * executes. Report-frame and resource requests are therefore served even when no viewer control
 * gets created.
 */
namespace OBSAVEL.Reporting.WebUI {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using OBSAVEL.Web.UI;
    using OBSAVEL.Reporting;

    public class CallbackModule : IHttpModule {
        public void Init(HttpApplication context) {
            context.PreRequestHandlerExecute += new EventHandler(context_PreRequestHandlerExecute);
        }

        public void Dispose() {}

        private void context_PreRequestHandlerExecute(object sender, EventArgs e) {
            OBSAVEL.Reporting.WebUI.ReportViewer.InterceptSpecialRequests();
        }
    }
}

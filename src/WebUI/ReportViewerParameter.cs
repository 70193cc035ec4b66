/*
 * Invisible control holding a Name and Value in ViewState. ReportViewer.Render copies Value into
 * the report parameter called Name.
 */
namespace OBSAVEL.Reporting.WebUI {
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    [Serializable]
    public class ReportViewerParameter : Control {
        
        /// <summary>
        /// Hidden so it writes no output when placed among the viewer's child controls.
        /// </summary>
        public ReportViewerParameter (){
            this.Visible = false;
        }

        public string Name {
            get { return (string) ViewState["Name"]; }
            set { ViewState["Name"] = value; }
        }
        
        public string Value {
            get { return (string) ViewState["Value"]; }
            set { ViewState["Value"] = value; }
        }
    }
}

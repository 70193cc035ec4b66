/*
 * Models a matrix corner cell whose content is a single textbox. Each property reads or writes one
 * path under ReportItems/Textbox, except ColSpan, which sits on the corner element itself. The
 * template wrapper creates a new corner element and names its textbox from Report.GetUniqueName.
 */
using System;
using System.Web.UI;
using System.Xml;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.SqlServerReportingServices;
using OBSAVEL.Web.UI;


namespace OBSAVEL.Reporting.SqlServerReportingServices
{
    public class RdlMatrixCornerTemplate : RdlElementTemplate
    {
        public RdlMatrixCornerTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
        {
        }
    
        public RdlMatrixCorner Create()
        {
            RdlMatrixCorner cell = new RdlMatrixCorner(Report, CreateElement());
            // The name comes from Report.GetUniqueName rather than from whatever the cloned
            // template held.
            cell.Name = Report.GetUniqueName();
            return cell;
        }
    }

    public class RdlMatrixCorner : RdlElement
    {
        private RdlStyle style;

        public RdlMatrixCorner(RdlReport report, XmlElement cellEl) : base(report, cellEl)
        {
            // The style wrapper is fetched once here, and Style returns this same instance on
            // every read.
            style = (RdlStyle)GetElement(typeof(RdlStyle), "sql:ReportItems/sql:Textbox/sql:Style");
        }
    
        public string Name
        {
            get { return GetValue("sql:ReportItems/sql:Textbox/@Name"); }
            set { SetValue("sql:ReportItems/sql:Textbox/@Name", value); }
        }

        public string Value
        {
            get { return GetValue("sql:ReportItems/sql:Textbox/sql:Value"); }
            set { SetValue("sql:ReportItems/sql:Textbox/sql:Value", value); }
        }

        public string ToolTip
        {
            get { return GetValue("sql:ReportItems/sql:Textbox/sql:ToolTip"); }
            set { SetValue("sql:ReportItems/sql:Textbox/sql:ToolTip", value); }
        }
        
        public RdlStyle Style
        {
            get { return style; }
        }
        
        public int ColSpan
        {
            // 1 is passed as GetInt32's default, the value for a corner that spans a single
            // column.
            get { return GetInt32("sql:ColSpan", 1); }
            set { SetInt32("sql:ColSpan", value); }
        }

        public string HyperLink
        {
            get { return GetValue("sql:ReportItems/sql:Textbox/sql:Action/sql:Hyperlink"); }
            set { SetValue("sql:ReportItems/sql:Textbox/sql:Action/sql:Hyperlink", value); }
        }
    }
}

/*
 * Adds to each report column row a Label field editor, rendered with the editGrid template and
 * 300px wide.
 */
using System.Web.UI.WebControls;
using OBSAVEL.ComponentModel;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.WebUI
{
    public class LabelColumn : BaseReportColumn
    {
        public LabelColumn()
        {
            HeaderText = "Label";
        }

        protected override void CreateEditorControls(OBSAVEL.Reporting.Design.ReportColumn column, TableCell cell)
        {
            Field ctrl = new Field("Label");
            ctrl.Template = "editGrid";
            ctrl.Attributes.Add("width", "300px");
            // The label attribute carries the column's full name; ParameterColumn's updateLabel
            // script finds this input by that attribute and rewrites its value.
            ctrl.Attributes.Add("label", column.FullName);
            cell.Controls.Add(ctrl);
        }
    }
}

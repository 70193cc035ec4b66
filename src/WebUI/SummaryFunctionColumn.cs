/*
 * Adds a SummaryFunction option editor to a report column row, using the editGrid template and a
 * ReportOption control.
 */
using System.Web.UI.WebControls;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.WebUI
{
    public class SummaryFunctionColumn : BaseReportColumn
    {
        public SummaryFunctionColumn()
        {
            HeaderText = "Footer";
        }

        protected override void CreateEditorControls(OBSAVEL.Reporting.Design.ReportColumn column, TableCell cell)
        {
            // Columns whose data type offers no summary function get an empty cell;
            // ReportColumnEditor adds this column only for select lists with ShowSummaryColumn on.
            if (column.Column.DataType.SummaryFunctions.Count > 0)
            {
                Field ctrl = new Field("SummaryFunction");
                ctrl.Control = "ReportOption";
                ctrl.Template = "editGrid";
                cell.Controls.Add(ctrl);
            }
        }
    }
}

/*
 * Adds to each data row an Operator field editor, shown as a ReportOption control that posts back
 * when its selection changes.
 */
using System.Web.UI.WebControls;

using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.WebUI
{
    public class OperatorColumn : DataGridColumn
    {
        public OperatorColumn()
        {
            HeaderText = "Is";
        }

        public override void InitializeCell(TableCell cell, int columnIndex, ListItemType itemType) 
        {
            base.InitializeCell (cell, columnIndex, itemType);

            if (itemType == ListItemType.Item || 
                itemType == ListItemType.AlternatingItem || 
                itemType == ListItemType.SelectedItem)
            {
                Field ctrl = new Field("Operator");
                ctrl.Control = "ReportOption";
                ctrl.Template = "editGrid";
                ctrl.Attributes.Add("AutoPostBack","True");
                // The handler name matches ReportColumnEditor.OperatorChanged, which calls
                // UpdateReport and then rebinds the whole page.
                ctrl.Attributes.Add("OnSelectedIndexChanged","OperatorChanged");
                cell.Controls.Add(ctrl);
            }
        }
    }
}

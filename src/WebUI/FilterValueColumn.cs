/*
 * A grid column that is its own item template: each item cell asks its row's filter column data
 * type to build the value editor for that row.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.WebUI
{
    public class FilterValueColumn : TemplateColumn, ITemplate
    {
        public FilterValueColumn()
        {
            HeaderText = "Option";
            ItemTemplate = this;
        }

        #region ITemplate Members

        public void InstantiateIn(Control container)
        {
            // The editor is added at Init because the cell reaches its DataGridItem, and through
            // it the grid, only once it sits in the control tree.
            container.Init += new EventHandler(container_Init);
        }

        void container_Init(object sender, EventArgs e)
        {
            int index = ((DataGridItem) ((Control) sender).NamingContainer).ItemIndex;
            // ItemIndex is used directly as the position in the grid's DataSource, so the source
            // must still be set and be an IList when items are initialized.
            ReportFilterColumn column = (ReportFilterColumn) ((IList) ((DataGrid) ((Control) sender).NamingContainer.NamingContainer).DataSource)[index];
            ((Control) sender).Controls.Add(column.Column.DataType.CreateEditor(column));
        }

        #endregion
    }
}

/*
 * Provides the grid's name column, which shows each report column's full name followed by a help
 * link when a description exists. When adding is allowed, its footer holds the editor's add-column
 * control.
 */
using System;
using System.Web.UI.WebControls;

namespace OBSAVEL.Reporting.WebUI
{
    public class NameColumn : TemplateColumn
    {
        /// <summary>
        /// Also written into ParameterColumn's script, which finds the name cell by comparing
        /// header text with this value.
        /// </summary>
        internal static string Header = "Column";
        bool canAddColumns = true;

        public NameColumn()
        {
            HeaderText = Header;
        }

        public NameColumn(bool canAddColumns) : this()
        {
            this.canAddColumns = canAddColumns;
        }

        public override void Initialize()
        {
            if (canAddColumns)
                FooterTemplate = ((ReportColumnEditor)Owner).AddColumnControl;

            base.Initialize();
        }

        public override void InitializeCell(TableCell cell, int columnIndex, ListItemType itemType)
        {
            base.InitializeCell (cell, columnIndex, itemType);

            // Only data rows get the binding handler; header, footer and pager cells keep what the
            // base column gives them.
            if (itemType == ListItemType.Item || 
                itemType == ListItemType.AlternatingItem || 
                itemType == ListItemType.SelectedItem)
            {
                cell.DataBinding += new EventHandler(OnDataBindItem);
            }
        }

        void OnDataBindItem(object sender, EventArgs e)
        {
            OBSAVEL.Reporting.Design.ReportColumn column = 
                (OBSAVEL.Reporting.Design.ReportColumn)((DataGridItem) ((TableCell) sender).NamingContainer).DataItem;

            (sender as TableCell).Text = column.FullName + (string.IsNullOrEmpty(column.Description) ? string.Empty : ReportColumnEditor.CreateHelp(column.Description));
        }
    }
}

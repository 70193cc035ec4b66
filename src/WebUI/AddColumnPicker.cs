/*
 * Supplies a template that puts a link into a grid cell; the link opens a dialog offering the
 * editor's available columns grouped by table. When the dialog submits an array of column ids,
 * each id is added to the editor's column list, the grid columns are rebuilt and the page is
 * rebound. ReportColumnEditor.AddColumnControl hands out this template when its column selector is
 * Picker.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.WebUI
{
    public class AddColumnPicker : ITemplate
    {

        #region Fields

        private ReportColumnEditor editor;

        #endregion Fields

        #region Constructors

        public AddColumnPicker(ReportColumnEditor editor)
        {
            this.editor = editor;
        }

        #endregion Constructors

        #region Methods

        public void InstantiateIn(Control container)
        {
            // With no available columns no link is rendered, so the cell stays empty.
            if (editor.ReportColumns.AvailableColumns.Count == 0)
                return;

            // The dialog gets the per-table column map as its argument, and takes its size and CSS
            // class from Settings.Current as it stands at instantiation.
            var dialog = new DialogButton 
            {
                ID = "addColumn",
                Type = OBSAVEL.Web.UI.ButtonType.Link,
                Title = "Select Columns",
                Text = "Select Columns",
                Url = ColumnSelector.UrlFor(),
                CssClass = Settings.Current.ColumnSelectorCssClass,
                Width = Settings.Current.ColumnPickerWidth.ToString(),
                Height = Settings.Current.ColumnPickerHeight.ToString(),
                DialogArgument = editor.ReportColumns.AvailableColumnsPerReportTypeTable
            };

            dialog.Submit += new DialogSubmitEventHandler(AddColumns);

            container.Controls.Add(dialog);
        }

        private void AddColumns(object sender, DialogSubmitEventArgs e)
        {
            // Runs before any column is added, so the Form's UpdateSource(true) sees the grid rows
            // as they were before the list changed.
            editor.UpdateReport();

            // Any other return value adds nothing, but the page is still rebound below.
            if (e.ReturnValue is string[])
            {
                string[] ids = (string[])e.ReturnValue;
                for (int i=0; i<ids.Length; i++)
                {
                    string id = ids[i];
                    editor.ReportColumns.Add(ReportTypeColumn.GetInstance(id));
                    editor.InitializeColumns();
                    editor.NamingContainer.DataBind();
                }
            }
       
            editor.Page.DataBind();
        }

        #endregion Methods
    }
}

/*
 * Supplies a template that renders a server-side drop-down of the editor's available columns,
 * grouped under indented table headings, and posts back as soon as the choice changes. On that
 * postback a table heading adds that table's available columns and any other option adds the
 * single column whose id is its value. The editor then rebuilds its grid columns and rebinds its
 * Form. Each instance keeps the select it built in a field, so the change handler reads the same
 * control it filled.
 */
using System;
using System.Collections.Generic;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.WebUI
{
    public class AddColumnTemplate : ITemplate
    {

        #region Fields

        private ReportColumnEditor editor;
        /// <summary>
        /// Set by InstantiateIn and read by both handlers; each template instance owns exactly one
        /// select.
        /// </summary>
        private HtmlSelect availableItems;

        #endregion Fields

        #region Constructors

        public AddColumnTemplate(ReportColumnEditor editor)
        {
            this.editor = editor;
        }

        #endregion Constructors

        #region Methods

        public void InstantiateIn(Control container)
        {
            availableItems = new HtmlSelect();
            availableItems.ID = "availableColumns";

            DatabindAvailableItems();

            // The handlers come first: a container that is already initialized raises the
            // select's Init while adding it.
            availableItems.Init += new EventHandler(availableColumns_Init);
            availableItems.ServerChange += new EventHandler(availableColumns_ServerChange);

            container.Controls.Add(availableItems);
        }

        private void DatabindAvailableItems()
        {
            // The placeholder option has an empty value and is added even when there are no
            // columns to offer.
            availableItems.Items.Add(new ListItem("Select", ""));

            if (editor.ReportColumns.AvailableColumns.Count == 0)
                return;

            foreach (KeyValuePair<ReportTypeTable, ReportTypeColumnList> tableItem in editor.ReportColumns.AvailableColumnsPerReportTypeTable)
            {
                // Table headings carry the value "table: " plus the table id, which the change
                // handler recognises by its prefix and splits on ':'.
                AddAvailableItem(tableItem.Key.LogicalLevel, "- " + tableItem.Key.LogicalReportTypeTable.Name, "table: " + tableItem.Key.LogicalReportTypeTable.Id);

                foreach (ReportTypeColumn column in tableItem.Value)
                    AddAvailableItem(tableItem.Key.LogicalLevel + 1, column.Name, column.Id);
            }
        }

        private void AddAvailableItem(int depth, string text, string value)
        {
            // Each depth level prefixes three non-breaking spaces, so a level-1 table heading gets
            // three and its columns, one level deeper, get six.
            while (depth-- > 0)
                text = "\u00A0\u00A0\u00A0" + text;

            ListItem item = new ListItem(text, value);
            if (value.StartsWith("table:"))
                item.Attributes.Add("style", "background-color:#cccccc;");

            availableItems.Items.Add(item);
        }

        void availableColumns_ServerChange(object sender, EventArgs e)
        {
            editor.UpdateReport();

            //
            // This section allows us to add a group of columns. If the selected option is a
            // group then iterate through the report columns adding any columns whose table
            // equals the selected value.
            //
            if (availableItems.Items[availableItems.SelectedIndex].Value.StartsWith("table:"))
            {
                // For "table: 42" the split gives "table" and " 42", and the trimmed second part
                // is the table id; an id containing a colon yields more parts and falls back to a
                // new ReportTypeTable().
                string[] values = availableItems.Items[availableItems.SelectedIndex].Value.Split(':');

                ReportTypeTable logicalTable =
                    values.Length == 2 ? ReportTypeTable.GetInstance(values[1].Trim()) : new ReportTypeTable();

                foreach (ReportTypeColumn column in editor.ReportColumns.AvailableColumns)
                {
                    if (column.Table.LogicalReportTypeTable == logicalTable)
                        editor.ReportColumns.Add(column);
                }
            }
            else
                editor.ReportColumns.Add(ReportTypeColumn.GetInstance(availableItems.Items[availableItems.SelectedIndex].Value));

            // Rebuilding the grid columns picks up any parameter columns that the newly added
            // report columns bring.
            editor.InitializeColumns();
            ((Form)editor.NamingContainer).DataBind();
        }

        void availableColumns_Init(object sender, EventArgs e)
        {
            // Page is only reachable once the select is in the page, which is why this runs at
            // Init. The script makes a change post back with the select as target, so ServerChange
            // is raised.
            availableItems.Attributes.Add("onchange", availableItems.Page.ClientScript.GetPostBackEventReference(availableItems, ""));
        }

        #endregion Methods
    }
}

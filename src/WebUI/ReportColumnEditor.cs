/*
 * Provides a data grid that edits one list of report columns, one row per column, and builds its
 * grid columns from the list's kind and the current settings. InitializeColumns runs at Init and
 * again whenever a template or handler adds columns. The add-column control sits in the footer
 * when rows exist and in the pager row when there are none. UpdateReport calls UpdateSource(true)
 * on the enclosing Form, which must be this grid's naming container.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Security;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.WebUI
{
    public class ReportColumnEditor : OBSAVEL.Web.UI.DataGrid
    {
        bool showSummaryColumn = true;
        bool showFooter = true;
        bool showHeader = true;
        bool showTableParameters = true;
        bool canAddColumns = true;
        bool canDeleteColumns = true;
        bool canMoveColumns = true;
        /// <summary>
        /// Read from Settings.Current when the editor is constructed; setting the property
        /// overrides it for this editor.
        /// </summary>
        ColumnSelectionMethod columnSelector = Settings.Current.ColumnSelector;

        public ReportColumnEditor()
        {
            AllowPaging = true;
            AllowCustomPaging = true;
        }

        public ReportColumnList ReportColumns
        {	
            // The list is the grid's DataSource itself, so the source must be a ReportColumnList
            // or null.
            get { return (ReportColumnList)DataSource; }
            set { DataSource = value; }
        }

        public bool ShowSummaryColumn
        {	
            get { return showSummaryColumn; }
            set { showSummaryColumn = value; }
        }

        public override bool ShowHeader
        {
            // When enabled, the header shows only if the list has at least one column; reading it
            // needs ReportColumns to be set.
            get { return showHeader ? ReportColumns.Count > 0 : showHeader; }
            set { showHeader = value; }
        }

        public override bool ShowFooter
        {
            // Same rule as ShowHeader, so an empty list hides the footer and with it the name
            // column's add-column template.
            get { return showFooter ? ReportColumns.Count > 0 : showFooter; }
            set { showFooter = value; }
        }

        public bool CanAddColumns
        {
            get { return canAddColumns; }
            set { canAddColumns = value; }
        }

        public bool CanDeleteColumns
        {	
            get { return canDeleteColumns; }
            set { canDeleteColumns = value; }
        }

        public bool CanMoveColumns
        {	
            get { return canMoveColumns; }
            set { canMoveColumns = value; }
        }

        public bool ShowTableParameters 
        {	
            get { return showTableParameters; }
            set { showTableParameters = value; }
        }

        public ColumnSelectionMethod ColumnSelector 
        {	
            get { return columnSelector; }
            set { columnSelector = value; }
        }

        internal ITemplate AddColumnControl
        {
            get 
            {
                // A new template is built on each access, each with its own controls; any selector
                // other than Default or Picker throws.
                if (ColumnSelector == ColumnSelectionMethod.Default)
                    return new AddColumnTemplate(this);
                else if  (ColumnSelector == ColumnSelectionMethod.Picker)
                    return new AddColumnPicker(this);
                else throw new Exception("Unsupported column picker");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // The null check comes first, so a missing list hides the editor instead of throwing;
            // a report type that is not editable hides it too.
            if (ReportColumns != null && ReportColumns.Report.Type.IsEditable)
                InitializeColumns();
            else Visible = false;

            base.OnInit(e);
        }

        protected internal virtual void InitializeColumns()
        {
            // Columns are rebuilt from scratch on every call, so repeated calls give the same
            // layout for the same list.
            Columns.Clear();

            NameColumn name = new NameColumn(CanAddColumns);
            Columns.Add(name);

            // these are used to determine if we have already added an parameter
            // column for a given parameter.  They have a different behavior
            // than the rest of the columns in that they should be displayed even
            // if there are no parameter values.  This allows unique parameters 
            // to be defined at the column level for the entire data grid.
            Hashtable parameterColumns = new Hashtable();

            // Parameter columns follow the name column in the order their names first appear
            // across the rows.
            if (ShowTableParameters)
            {
                foreach (ReportColumn column in ReportColumns)
                {
                    foreach (ReportColumnParameterValue parameter in column.ParameterValues)
                    {
                        if (!parameterColumns.ContainsKey(parameter.Parameter.Name))
                        {
                            ParameterColumn parameterColumn = new ParameterColumn(parameter.Parameter.Name);
                            Columns.Add(parameterColumn);
                            parameterColumns.Add(parameter.Parameter.Name, parameterColumn);
                        }
                    }
                }
            }

            if (ReportColumns is ReportSelectColumnList)
            {
                Columns.Add(new LabelColumn());

                if (ShowSummaryColumn)
                {
                    Columns.Add(new SummaryFunctionColumn());
                }
            }

            if (ReportColumns is ReportParameterColumnList)
            {
                name.HeaderText = "Where";
                Columns.Add(new OperatorColumn());
            }

            if (ReportColumns is ReportFilterColumnList)
            {
                Columns.Add(new FilterValueColumn());
            }

            if (ReportColumns is ReportOrderColumnList)
            {
                Columns.Add(new SortDirectionColumn());
            }

            // Example for a select list with the summary column and both locations Default: Name,
            // Label, SummaryFunction becomes Delete, Name, Label, SummaryFunction, then Delete,
            // MoveUpDown, Name, Label, SummaryFunction.
            if (CanDeleteColumns)
            {
                if (Settings.Current.DeleteColumnLocation == ColumnLocation.Default)
                    Columns.AddAt(0, new DeleteColumn());
                else if (Settings.Current.DeleteColumnLocation == ColumnLocation.First)
                    Columns.AddAt(0, new DeleteColumn());
                else if (Settings.Current.DeleteColumnLocation == ColumnLocation.Last)
                    Columns.Add(new DeleteColumn());
            }

            if (CanMoveColumns)
            {
                // Index 1 lands after the delete column when that was put first, but after the
                // name column when deleting is off or the delete column is last.
                if (Settings.Current.MoveUpDownColumnLocation == ColumnLocation.Default)
                    Columns.AddAt(1, new MoveUpDownColumn());
                else if (Settings.Current.MoveUpDownColumnLocation == ColumnLocation.First)
                    Columns.AddAt(0, new MoveUpDownColumn());
                else if (Settings.Current.MoveUpDownColumnLocation == ColumnLocation.Last)
                    Columns.Add(new MoveUpDownColumn());
            }
        }

        protected override void InitializePager(DataGridItem item, int columnSpan, PagedDataSource pagedDataSource)
        {
            TableCell cell = new TableCell();
            cell.ColumnSpan = columnSpan;
            cell.HorizontalAlign = HorizontalAlign.Left;
            item.Cells.Add(cell);

            // The pager row holds the add-column control for an empty list, since the footer is
            // hidden then.
            if (CanAddColumns)
                AddColumnControl.InstantiateIn(item.Cells[0]);
        }

        public override void DataBind()
        {
            // Paging is on only for an empty list, which is when the pager row, and with it the
            // add-column control, is created.
            AllowPaging = ReportColumns.Count == 0;
            base.DataBind();
        }

        /// <summary>
        /// NamingContainer must be a Form; the cast throws otherwise.
        /// </summary>
        internal void UpdateReport()
        {
            ((Form)NamingContainer).UpdateSource(true);
        }

        /// <summary>
        /// Named in the OnSelectedIndexChanged attribute that OperatorColumn sets; it saves the row
        /// values, then rebinds the whole page.
        /// </summary>
        public void OperatorChanged(object sender, EventArgs e)
        {
            UpdateReport();
            Page.DataBind();
        }

        /// <summary>
        /// Builds a help icon link. With no help CSS class the description becomes the title
        /// tooltip; with one it is rendered inside a span. The description is HTML-encoded.
        /// </summary>
        public static string CreateHelp(string description)
        {
            // {0} takes the anchor's class attribute, {1} the image's title attribute with its
            // trailing space, and {2} the text after the image; each unused slot gets an empty
            // string.
            string s = @"<a{0}><img src=""" + Settings.Current.HelpImage + @""" {1}hspace=""2"" border=""0"" />{2}</a>";

            if (string.IsNullOrEmpty(Settings.Current.HelpCssClass))
                return string.Format(s, string.Empty, @"title=""" + HttpUtility.HtmlAttributeEncode(description) + @""" ", string.Empty);
            else
                return string.Format(s, @" class=""" + Settings.Current.HelpCssClass + @"""", string.Empty, @"<span>" + HttpUtility.HtmlEncode(description) + "</span>");
        }
    }
}

/*
 * Builds a dialog in which the user picks report columns by checkbox, grouped by report type
 * table, and returns the picked column IDs to the page that opened it. The hosting page supplies
 * the tables and their columns. CreateChildControls lays them out in a scrolling area, and each
 * table and each parent column gets a collapse button wired to a Toggle. Every checkbox it makes
 * is also kept in a list. When Add is clicked, AddClick reads that list and closes the dialog with
 * the IDs of the checked boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.WebUI
{
	public class ColumnSelector : Control, INamingContainer
	{
		private const string visible = "Visible";
		private const string hidden = "Hidden";
		/// <summary>
		/// Percentage width string shared by every grid cell, computed once in the constructor.
		/// </summary>
		private readonly string columnWidth;
		/// <summary>
		/// Every checkbox created by AddReportTypeColumn, in creation order, so AddClick can find
		/// the selected ones without searching the control tree.
		/// </summary>
		private readonly List<CheckBox> checkBoxes = new List<CheckBox>();
		private readonly int numberOfColumns = Settings.Current.NumberOfColumns;

		public ColumnSelector()
		{
			// Integer division, so NumberOfColumns must be nonzero; for example, 3 columns gives
			// 100/3 = 33, which yields "33%".
			this.columnWidth = (100/this.numberOfColumns) + "%";
		}

		private Dictionary<ReportTypeTable, ReportTypeColumnList> AvailableColumnsPerReportTypeTable
		{
			get
			{
				// The hosting page must implement IColumnSelectorPage; any other page makes this
				// getter throw NotImplementedException.
				if (!(this.Page is IColumnSelectorPage))
					throw new NotImplementedException("Page does not implement " + typeof(IColumnSelectorPage).Name);
				return ((IColumnSelectorPage) this.Page).AvailableColumnsPerReportTypeTable;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// Creating the children during Init lets the checkboxes and Add button join the tree
			// early enough to receive posted values and the Click event on postback.
			EnsureChildControls();
			base.OnInit(e);
		}

		protected override void CreateChildControls()
		{
			// The scroll area's height is the configured picker height minus 100 pixels; its width
			// is the configured width.
			Controls.Add(new LiteralControl(
				string.Format("<div class='rpt-columnPicker' style='overflow-y: scroll; width:{0}px; height:{1}px;'>",
				              Settings.Current.ColumnPickerWidth,
				              Settings.Current.ColumnPickerHeight - 100)
			));
			foreach (KeyValuePair<ReportTypeTable, ReportTypeColumnList> reportTypeTable in AvailableColumnsPerReportTypeTable)
			{
				// Tables with no available columns get no section at all.
				if (reportTypeTable.Value.Count > 0)
				{
					Controls.Add(new LiteralControl("<div class='rpt-tableSection'>"));
					Controls.Add(new LiteralControl("<div class='rpt-tabletitle'><span class='rpt-tableName'>" +
						reportTypeTable.Key.Name + "</span>"));
					ToggleButton tableToggleButton = CreateToggleButton();
					tableToggleButton.ID = reportTypeTable.Key.ToIdString().Replace(",", "_") + "_table_toggle";
					// Only tables at logical level 0 start expanded; all others start collapsed.
					if (reportTypeTable.Key.LogicalLevel != 0)
						tableToggleButton.Value = hidden;
					LiteralControl tableColumns = new LiteralControl();
					tableColumns.ID = reportTypeTable.Key.ToIdString() + "_table";
					// The literal is added to the tree before its ClientID is read, so the ID
					// includes the naming-container prefix that the Toggle will target.
					Controls.Add(tableColumns);
					tableColumns.Text = "</div><table class='rpt-tablesub' id='" + tableColumns.ClientID + "'>";
					Controls.Add(new LiteralControl("<tr>"));
					int index = 0;
					foreach (ReportTypeColumn reportTypeColumn in reportTypeTable.Value)
					{
						// Columns with a parent schema column are skipped here and are rendered
						// only inside their parent's nested table below.
						if (reportTypeColumn.SchemaColumn.Parent != null)
							continue;
						// The row wraps every numberOfColumns top-level columns; with 3 columns,
						// indexes 0 to 2 fill the first row and index 3 starts a new one.
						if (index != 0 && index%this.numberOfColumns == 0)
						{
							Controls.Add(new LiteralControl("</tr>"));
							Controls.Add(new LiteralControl("<tr>"));
						}
						Controls.Add(new LiteralControl("<td style='width:" + this.columnWidth + "; vertical-align:top;'>"));
						AddReportTypeColumn(reportTypeColumn);
						List<ReportTypeColumn> childColumns = new List<ReportTypeColumn>();
						foreach (ReportSchemaColumn childColumn in reportTypeColumn.SchemaColumn.Children)
						{
							ReportTypeColumn childReportTypeColumn = reportTypeColumn.Table.Columns[childColumn];
							// A child column is shown only if its table resolves it and it is also
							// in this table's available list.
							if (childReportTypeColumn == null || !reportTypeTable.Value.Contains(childReportTypeColumn))
								continue;
							childColumns.Add(childReportTypeColumn);
						}
						if (childColumns.Count > 0)
						{
							// Children are sorted by their position in the available list; for
							// example, list indexes 5 and 2 give 5 - 2 = 3, so the child at index
							// 2 comes first.
							childColumns.Sort(
								delegate(ReportTypeColumn first, ReportTypeColumn second)
								{
									return reportTypeTable.Value.IndexOf(first) - reportTypeTable.Value.IndexOf(second);
								}
							);
							ToggleButton toggleButton = CreateToggleButton();
							toggleButton.ID = reportTypeColumn.ToIdString().Replace(",", "_") + "_subColumns_toggle";
							// Sub-column groups always start collapsed.
							toggleButton.Value = hidden;
							LiteralControl subColumns = new LiteralControl();
							subColumns.ID = reportTypeColumn.ToIdString() + "_subColumns";
							Controls.Add(subColumns);
							subColumns.Text = "<table id='" + subColumns.ClientID + "' style='width:100%'>";
							foreach (ReportTypeColumn childReportTypeColumn in childColumns)
							{
								Controls.Add(new LiteralControl("<tr>"));
								Controls.Add(new LiteralControl("<td style='vertical-align:top;'>"));
								AddReportTypeColumn(childReportTypeColumn);
								Controls.Add(new LiteralControl("</td>"));
								Controls.Add(new LiteralControl("</tr>"));
							}
							Controls.Add(new LiteralControl("</table>"));
							CreateToggle(toggleButton, subColumns);
						}
						Controls.Add(new LiteralControl("</td>"));
						index++;
					}
					Controls.Add(new LiteralControl("</tr>"));
					Controls.Add(new LiteralControl("</table>"));
					CreateToggle(tableToggleButton, tableColumns);
					Controls.Add(new LiteralControl("</div>"));
				}
			}
			Controls.Add(new LiteralControl("</div>"));
			Button add = new Button();
			add.Click += new EventHandler(AddClick);
			add.Text = "Add";
			add.CssClass = "button";
			Controls.Add(add);
			Controls.Add(new LiteralControl("&nbsp;"));
			CancelButton cancel = new CancelButton();
			cancel.CssClass = "button";
			Controls.Add(cancel);
		}

		/// <summary>
		/// The toggle shows areaToControl only while the button's value is "Visible", and hides it
		/// otherwise.
		/// </summary>
		private void CreateToggle(ToggleButton toggleButton, Control areaToControl)
		{
			Toggle toggle = new Toggle();
			toggle.Action = ToggleAction.Show;
			toggle.ControllerControl = toggleButton;
			toggle.When = visible;
			toggle.AreaControl = areaToControl;
			Controls.Add(toggle);
		}

		private ToggleButton CreateToggleButton()
		{
			ToggleButton toggleButton = new ToggleButton();
			toggleButton.Text1 = Settings.Current.CollapseButtonText;
			toggleButton.Value1 = visible;
			toggleButton.CssClass1 = Settings.Current.CollapseButtonCssClass;
			toggleButton.Text2 = Settings.Current.ExpandButtonText;
			toggleButton.Value2 = hidden;
			toggleButton.CssClass2 = Settings.Current.ExpandButtonCssClass;
			toggleButton.Type = Settings.Current.CollapseButtonType;
			// The button is added to Controls here, so it renders at the point where it is
			// created, ahead of the area it controls.
			Controls.Add(toggleButton);
			return toggleButton;
		}

		private void AddReportTypeColumn(ReportTypeColumn reportTypeColumn)
		{
			CheckBox checkBox = new CheckBox();
			// The checkbox ID is the column's ID string; AddClick returns these IDs as the
			// selection.
			checkBox.ID = reportTypeColumn.ToIdString();
			checkBox.Text = reportTypeColumn.Name;
			checkBoxes.Add(checkBox);
			Controls.Add(checkBox);
			if (!string.IsNullOrEmpty(reportTypeColumn.Description))
				Controls.Add(new LiteralControl(ReportColumnEditor.CreateHelp(reportTypeColumn.Description)));
		}

		private void AddClick(Object sender, EventArgs e)
		{
			ArrayList selectedIDs = new ArrayList();
			foreach (CheckBox checkBox in checkBoxes)
				if (checkBox.Checked)
					selectedIDs.Add(checkBox.ID);
			((BaseDialogPage) Page).CloseDialog(selectedIDs.ToArray(typeof (string)));
		}

		public static string UrlFor()
		{
			// A relative URL ending in "?".
			return "AddColumns.aspx?";
		}
	}
}

/*
 * Adds a DataGrid column whose cells hold move-up and move-down buttons that reorder the owning
 * ReportColumnEditor's report columns. The column serves as its own item template. Buttons are
 * built when each cell initializes, and a click swaps the row's column with its neighbour, then
 * rebinds the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OBSAVEL.Reporting.WebUI
{
	public class MoveUpDownColumn : TemplateColumn, ITemplate
	{
		public override void Initialize()
		{
			HeaderText = "Move";
			HeaderStyle.Width = 40;
			ItemStyle.HorizontalAlign = HorizontalAlign.Center;
			// The column serves as its own template, so InstantiateIn runs for every item cell.
			this.ItemTemplate = this;
			base.Initialize();
		}

		#region ITemplate Members
		public void InstantiateIn(Control container)
		{
			// Button creation waits for the container's Init, when its naming container, the
			// DataGridItem, supplies the row index.
			container.Init += new EventHandler(CreateUpDownButtons);
		}
		#endregion

		private void CreateUpDownButtons(Object sender, EventArgs e)
		{
			Control container = (Control)sender;
			int itemIndex = ((DataGridItem)container.NamingContainer).ItemIndex;
			// there are several nestings here:
			// this class instance is inside a DataGridColumn
			// which is inside a BaseDataList
			int count = ((IList) ((ReportColumnEditor) container.NamingContainer.NamingContainer).DataSource).Count;
			// The first row gets a plain "off" image instead of an up link, and the last row gets
			// one instead of a down link; with 3 rows, row 0 can only move down and row 2 only up.
			if (itemIndex > 0)
			{
				LinkButton moveUp = new LinkButton();
				moveUp.Text = "<img src=\"" + Settings.Current.UpOnImage + "\" title=\"Move Up\" hspace=\"2\" border=\"0\" />";
				moveUp.CommandName = "MoveUp";
				moveUp.Command += new CommandEventHandler(move_Command);
				moveUp.CausesValidation = false;
				container.Controls.Add(moveUp);
			}
			else
			{
				container.Controls.Add(new LiteralControl("<img src=\"" + Settings.Current.UpOffImage + "\" hspace=\"2\" border=\"0\" />"));
			}
			if (itemIndex < (count - 1))
			{
				LinkButton moveDown = new LinkButton();
				moveDown.Text = "<img src=\"" + Settings.Current.DownOnImage + "\" title=\"Move Down\" hspace=\"2\" border=\"0\" />";
				moveDown.CommandName = "MoveDown";
				moveDown.Command += new CommandEventHandler(move_Command);
				moveDown.CausesValidation = false;
				container.Controls.Add(moveDown);
			}
			else
			{
				container.Controls.Add(new LiteralControl("<img src=\"" + Settings.Current.DownOffImage + "\" hspace=\"2\" border=\"0\" />"));
			}
		}

		private void move_Command(Object sender, CommandEventArgs e)
		{
			if (e.CommandName == "MoveUp")
				MoveColumn(((DataGridItem)((Control)sender).NamingContainer).ItemIndex, -1);
			else if (e.CommandName == "MoveDown")
				MoveColumn(((DataGridItem)((Control)sender).NamingContainer).ItemIndex, +1);
		}

		private void MoveColumn(int index, int direction)
		{
			ReportColumnEditor owner = (ReportColumnEditor) Owner;
			owner.UpdateReport();
			Design.ReportColumnList columns = owner.ReportColumns;
			int newIndex = index + direction;
			// Moves past either end are ignored, but the page is still rebound.
			if (newIndex >= 0 && newIndex < columns.Count)
			{
				Design.ReportColumn column = columns[index];
				// Removing and then inserting at index plus direction swaps the column with its
				// neighbour; for example, moving index 2 down puts it at 3.
				columns.RemoveAt(index);
				columns.Insert(newIndex, column);
			}
			Owner.Page.DataBind();
			// repaint
		}
	}
}

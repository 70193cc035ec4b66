/*
 * Adds a DataGrid column that shows a delete link on each row and removes that row's report column
 * from the owning ReportColumnEditor.
 */
using System.Web.UI.WebControls;

namespace OBSAVEL.Reporting.WebUI
{
	public class DeleteColumn : ButtonColumn
	{
		public override void Initialize()
		{
			ButtonType = ButtonColumnType.LinkButton;
			if (string.IsNullOrEmpty(Settings.Current.DeleteCssClass))
				this.Text = "<img src=\"" + Settings.Current.DeleteImage + "\" title=\"Delete 2\" border=\"0\" />";
			else
				this.ItemStyle.CssClass = Settings.Current.DeleteCssClass;
			this.HeaderStyle.Width = 20;
			this.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
			this.CommandName = "Delete";

			// ItemCommand fires for every command in the grid, so the handler filters on the
			// command name.
			this.Owner.ItemCommand += new DataGridCommandEventHandler(Owner_ItemCommand);

			base.Initialize();
		}

		private void Owner_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			if (e.CommandName == "Delete")
			{
				ReportColumnEditor owner = (ReportColumnEditor) Owner;
				// The report is updated first; the row at the clicked item index is then removed,
				// the columns are rebuilt and the grid is rebound.
				owner.UpdateReport();
				owner.ReportColumns.RemoveAt(e.Item.ItemIndex);
				owner.InitializeColumns();
				owner.DataBind();
			}
		}
	}
}

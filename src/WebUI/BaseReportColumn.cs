/*
 * Fills the data-row cells of a grid column with editor controls for one ReportColumn each. Each
 * such cell's Init is hooked, and at that point the cell's grid row gives an index into the
 * ReportColumnEditor's data source, two naming containers up. The ReportColumn found there goes to
 * the subclass's CreateEditorControls.
 */
#pragma warning disable 1591

namespace OBSAVEL.Reporting.WebUI
{
	public  abstract   class BaseReportColumn  : global::System.Web.UI.WebControls.DataGridColumn
	{
		public BaseReportColumn ()
		{
		}
		
		public override void InitializeCell (global::System.Web.UI.WebControls.TableCell cell, int columnIndex, global::System.Web.UI.WebControls.ListItemType itemType)
		{
			base.InitializeCell (cell, columnIndex, itemType );
			// Header, footer, pager, separator and edit-item cells get no editor controls.
			if (itemType == global::System.Web.UI.WebControls.ListItemType.Item || itemType == global::System.Web.UI.WebControls.ListItemType.AlternatingItem || itemType == global::System.Web.UI.WebControls.ListItemType.SelectedItem)
			cell.Init += new System.EventHandler ( this.container_Init );
		}
		
		void container_Init (object sender, System.EventArgs e)
		{
			int index = ((global::System.Web.UI.WebControls.DataGridItem) ((global::System.Web.UI.Control) (sender)).NamingContainer).ItemIndex;
			// The editor's DataSource must still be an IList when cells initialize, with an entry
			// at the row's ItemIndex.
			global::OBSAVEL.Reporting.Design.ReportColumn column = ((global::OBSAVEL.Reporting.Design.ReportColumn) (((global::System.Collections.IList) ((global::OBSAVEL.Reporting.WebUI.ReportColumnEditor) ((global::System.Web.UI.Control) (sender)).NamingContainer.NamingContainer).DataSource) [index]));
			this.CreateEditorControls ( column, ((global::System.Web.UI.WebControls.TableCell) (sender)));
		}
		
		protected abstract void CreateEditorControls (global::OBSAVEL.Reporting.Design.ReportColumn column, global::System.Web.UI.WebControls.TableCell cell);
	}
}

#pragma warning restore 1591

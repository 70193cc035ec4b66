/*
 * Adds a "Direction" DataGrid column that puts an editable IsAscending field, shown with the
 * "ReportOption" control and "editGrid" template, into each data row's cell.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.WebUI
{
	public class SortDirectionColumn : DataGridColumn
	{
		public SortDirectionColumn()
		{
			HeaderText = "Direction";
		}

		public override void InitializeCell(TableCell cell, int columnIndex, ListItemType itemType)
		{
			base.InitializeCell(cell, columnIndex, itemType);
			switch (itemType)
			{
				// Only normal, alternating and selected rows get the field; header, footer and
				// other cells keep only the base content.
				case ListItemType.Item:
				case ListItemType.AlternatingItem:
				case ListItemType.SelectedItem:
				{
					Field isAscending = new Field("IsAscending");
					isAscending.Control = "ReportOption";
					isAscending.Template = "editGrid";
					cell.Controls.Add(isAscending);
					break;
				}
			}
		}
	}
}

// Stand-in for the maker's framework (OBSAVEL.Web.UI): the data grid base.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace OBSAVEL.Web.UI
{
	/// <summary>A data grid whose columns are built by code, not generated from the data.</summary>
	public class DataGrid : System.Web.UI.WebControls.DataGrid
	{
		/// <summary>The items that templates put into the drop-downs of the row being bound.</summary>
		readonly Dictionary<HtmlSelect, ListItem[]> selectItems = new Dictionary<HtmlSelect, ListItem[]>();

		public DataGrid()
		{
			AutoGenerateColumns = false;
		}

		/// <summary>
		/// Mono's HtmlSelect empties its items when it is bound without a data source (.NET keeps them), so the
		/// items of such drop-downs are noted here before the row is bound and put back after it.
		/// </summary>
		protected override void OnItemCreated(DataGridItemEventArgs e)
		{
			base.OnItemCreated(e);
			selectItems.Clear();
			Note(e.Item);
		}

		protected override void OnItemDataBound(DataGridItemEventArgs e)
		{
			foreach (KeyValuePair<HtmlSelect, ListItem[]> noted in selectItems)
			{
				if (noted.Key.Items.Count == 0)
					noted.Key.Items.AddRange(noted.Value);
			}
			selectItems.Clear();
			base.OnItemDataBound(e);
		}

		void Note(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				HtmlSelect select = control as HtmlSelect;
				if (select != null && select.DataSource == null && string.IsNullOrEmpty(select.DataSourceID) && select.Items.Count > 0)
				{
					ListItem[] items = new ListItem[select.Items.Count];
					select.Items.CopyTo(items, 0);
					selectItems[select] = items;
				}
				Note(control);
			}
		}
	}
}

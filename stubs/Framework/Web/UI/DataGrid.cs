// Stand-in for the maker's framework (OBSAVEL.Web.UI): the data grid base.
namespace OBSAVEL.Web.UI
{
	/// <summary>A data grid whose columns are built by code, not generated from the data.</summary>
	public class DataGrid : System.Web.UI.WebControls.DataGrid
	{
		public DataGrid()
		{
			AutoGenerateColumns = false;
		}
	}
}

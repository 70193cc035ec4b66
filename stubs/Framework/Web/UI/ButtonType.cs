// Stand-in for the maker's framework (OBSAVEL.Web.UI): how a button-like control is drawn.
namespace OBSAVEL.Web.UI
{
	/// <summary>How a button-like control is drawn.</summary>
	public enum ButtonType
	{
		Button,
		Image,
		Link
	}
}

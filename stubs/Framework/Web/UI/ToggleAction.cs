// Stand-in for the maker's framework (OBSAVEL.Web.UI): what a Toggle does to its area.
namespace OBSAVEL.Web.UI
{
	/// <summary>What a Toggle does to its area while the controller holds the Toggle's value.</summary>
	public enum ToggleAction
	{
		Show,
		Hide
	}
}

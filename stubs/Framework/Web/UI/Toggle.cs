// Stand-in for the maker's framework (OBSAVEL.Web.UI): shows or hides an area by a ToggleButton's value.
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>Shows or hides an area on the client while its controller holds a given value.</summary>
	public class Toggle : Control
	{
		public ToggleAction Action { get; set; }
		public Control ControllerControl { get; set; }
		public string When { get; set; }
		public Control AreaControl { get; set; }
	}
}

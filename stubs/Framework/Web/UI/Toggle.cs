// Stand-in for the maker's framework (OBSAVEL.Web.UI): shows or hides an area by a ToggleButton's value.
using System.Web;
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>Shows (or hides) the element with AreaControl's ClientID on the client while ControllerControl's value is When.</summary>
	public class Toggle : Control
	{
		public ToggleAction Action { get; set; }
		public Control ControllerControl { get; set; }
		public string When { get; set; }
		public Control AreaControl { get; set; }

		/// <summary>Registers itself with the button's client state (the button registers the script); rendered after the area, so it applies at once.</summary>
		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write(string.Format("<script type=\"text/javascript\">obsavelAddToggle('{0}', '{1}', '{2}', {3});</script>",
				HttpUtility.JavaScriptStringEncode(ControllerControl.ClientID), HttpUtility.JavaScriptStringEncode(AreaControl.ClientID),
				HttpUtility.JavaScriptStringEncode(When ?? ""), Action == ToggleAction.Show ? "true" : "false"));
		}
	}
}

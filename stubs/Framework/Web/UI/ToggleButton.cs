// Stand-in for the maker's framework (OBSAVEL.Web.UI): a button that flips between two values on the client.
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>A button that flips between two states on the client.</summary>
	public class ToggleButton : Control
	{
		public string Text1 { get; set; }
		public string Value1 { get; set; }
		public string CssClass1 { get; set; }
		public string Text2 { get; set; }
		public string Value2 { get; set; }
		public string CssClass2 { get; set; }
		public ButtonType Type { get; set; }
		public string Value { get; set; }
	}
}

// Stand-in for the maker's framework (OBSAVEL.Web.UI): a button that closes the dialog window.
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>A button that closes the dialog window without a value.</summary>
	public class CancelButton : Control
	{
		public string CssClass { get; set; }
	}
}

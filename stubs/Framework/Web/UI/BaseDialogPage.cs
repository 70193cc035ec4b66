// Stand-in for the maker's framework (OBSAVEL.Web.UI): the page shown in a DialogButton's dialog.
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>The page shown in a DialogButton's dialog.</summary>
	public class BaseDialogPage : Page
	{
		public object DialogArgument
		{
			get { return null; }
		}

		public void CloseDialog(object returnValue)
		{
		}
	}
}

// Stand-in for the maker's framework (OBSAVEL.Web.UI): the page shown in a DialogButton's dialog.
using System.Web;
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>The page shown in a DialogButton's window: reads the DialogArgument and hands a value back with CloseDialog.</summary>
	public class BaseDialogPage : Page
	{
		string Key
		{
			get { return Request.QueryString[DialogButton.KeyName]; }
		}

		/// <summary>{ opener control's UniqueID, DialogArgument }, or null when the page was not opened by a DialogButton.</summary>
		object[] Slot
		{
			get { return Key == null ? null : Session[DialogButton.ArgumentKey(Key)] as object[]; }
		}

		/// <summary>The DialogArgument of the DialogButton that opened this page.</summary>
		public object DialogArgument
		{
			get { return Slot == null ? null : Slot[1]; }
		}

		/// <summary>Hands the value to the opener, which posts back and raises DialogButton.Submit, and closes the window.</summary>
		public void CloseDialog(object returnValue)
		{
			string script = "window.close();";
			object[] slot = Slot;
			if (slot != null)
			{
				Session[DialogButton.ReturnKey(Key)] = returnValue;
				script = string.Format("if (window.opener && !window.opener.closed) window.opener.__doPostBack('{0}', '{1}');",
					HttpUtility.JavaScriptStringEncode((string)slot[0]), HttpUtility.JavaScriptStringEncode(Key)) + script;
			}
			ClientScript.RegisterStartupScript(typeof(BaseDialogPage), "CloseDialog", script, true);
		}
	}
}

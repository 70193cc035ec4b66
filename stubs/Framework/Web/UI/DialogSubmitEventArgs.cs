// Stand-in for the maker's framework (OBSAVEL.Web.UI): the value a dialog returned.
using System;

namespace OBSAVEL.Web.UI
{
	/// <summary>The value that a dialog handed back to its DialogButton.</summary>
	public class DialogSubmitEventArgs : EventArgs
	{
		public DialogSubmitEventArgs(object returnValue)
		{
			ReturnValue = returnValue;
		}

		/// <summary>The value given to BaseDialogPage.CloseDialog.</summary>
		public object ReturnValue { get; private set; }
	}
}

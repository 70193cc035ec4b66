// Stand-in for the maker's framework (OBSAVEL.Web.UI): opens a dialog page and raises Submit with what it returns.
namespace OBSAVEL.Web.UI
{
	/// <summary>Opens a dialog page and raises Submit with the value the dialog returns.</summary>
	public class DialogButton : BaseControl
	{
		public ButtonType Type { get; set; }
		public string Title { get; set; }
		public string Text { get; set; }
		public string Url { get; set; }
		public string CssClass { get; set; }
		public string Width { get; set; }
		public string Height { get; set; }
		public object DialogArgument { get; set; }
		public event DialogSubmitEventHandler Submit;
	}
}

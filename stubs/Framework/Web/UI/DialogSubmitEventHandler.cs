// Stand-in for the maker's framework (OBSAVEL.Web.UI): handler of DialogButton.Submit.
namespace OBSAVEL.Web.UI
{
	/// <summary>Handles DialogButton.Submit.</summary>
	public delegate void DialogSubmitEventHandler(object sender, DialogSubmitEventArgs e);
}

// Stand-in for the maker's framework (OBSAVEL.Web.UI): includes jQuery in the current page.
using System.Web;
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>Includes jQuery in the current page.</summary>
	public static class JQuery
	{
		/// <summary>The script the site installs (jQuery 1.5.1).</summary>
		const string Path = "~/_scripts/jquery-1.5.1.js";

		/// <summary>Registers the jQuery script once on the page that is running.</summary>
		public static void Include()
		{
			Page page = HttpContext.Current == null ? null : HttpContext.Current.Handler as Page;
			if (page != null)
				page.ClientScript.RegisterClientScriptInclude(typeof(JQuery), "jquery", Format.Url(Path));
		}
	}
}

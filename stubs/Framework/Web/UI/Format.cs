// Stand-in for the maker's framework (OBSAVEL.Web.UI): URL helpers.
using System;
using System.Globalization;
using System.Web;

namespace OBSAVEL.Web.UI
{
	/// <summary>URL helpers.</summary>
	public static class Format
	{
		/// <summary>Resolves an application-relative URL ("~/..."); other URLs are returned as they are.</summary>
		public static string Url(string url)
		{
			if (url == null || !url.StartsWith("~/"))
				return url;

			// The query (which may hold format placeholders) is kept apart from the path.
			int query = url.IndexOf('?');
			string path = query < 0 ? url : url.Substring(0, query);
			string rest = query < 0 ? "" : url.Substring(query);

			if (HttpContext.Current != null && HttpRuntime.AppDomainAppVirtualPath != null)
				return VirtualPathUtility.ToAbsolute(path) + rest;
			return path.Substring(1) + rest;
		}

		/// <summary>string.Format with each argument URL-encoded.</summary>
		public static string QueryString(string format, params object[] args)
		{
			object[] encoded = new object[args == null ? 0 : args.Length];
			for (int i = 0; i < encoded.Length; i++)
				encoded[i] = HttpUtility.UrlEncode(Convert.ToString(args[i], CultureInfo.InvariantCulture));
			return string.Format(format, encoded);
		}
	}
}

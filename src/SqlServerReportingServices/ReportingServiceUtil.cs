using System;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// Converts between app-relative report paths ("~/x") and server paths under
	/// <see cref="Settings.AppRoot"/>.
	/// </summary>
	public static class ReportingServiceUtil
	{
		/// <summary>
		/// "~/x" becomes AppRoot + "/x"; any other path is returned unchanged.
		/// </summary>
		public static string ResolvePath(string path)
		{
			if (path == null || !path.StartsWith("~/")) return path;
			return AppRoot + path.Substring(1);
		}

		/// <summary>
		/// AppRoot + "/x" (in any case) becomes "~/x"; any other path is returned unchanged.
		/// </summary>
		public static string ToAppRelativePath(string path)
		{
			if (path == null) return null;
			string root = AppRoot;
			if (path.StartsWith(root + "/", StringComparison.OrdinalIgnoreCase)) return "~" + path.Substring(root.Length);
			return path;
		}

		/// <summary>
		/// The configured root without a trailing '/'; empty when no settings are configured.
		/// </summary>
		private static string AppRoot
		{
			get
			{
				Settings settings = Settings.Current;
				if (settings == null || settings.AppRoot == null) return "";
				return settings.AppRoot.TrimEnd('/');
			}
		}
	}
}

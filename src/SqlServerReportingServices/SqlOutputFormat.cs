/*
 * Holds a named rendering extension and a bag of string options. Subclasses fill the bag through
 * the typed Get and Set helpers. The bag is turned into the two forms the report server reads:
 * DeviceInfo XML for web-service rendering and rc: query parameters for URL access. Clone copies
 * the bag so that a copy can change options without affecting the source.
 */
namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	using System;
	using System.Collections.Specialized;
	using System.Text;
	
	using OBSAVEL.Web.UI;
	using OBSAVEL.Reporting;
	
	[Serializable]
	public abstract class SqlOutputFormat : OutputFormat
	{
		private string renderingExtension;
		/// <summary>
		/// Keys become XML element names and rc: parameter names as they stand, and all values are
		/// kept as strings.
		/// </summary>
		private NameValueCollection options = new NameValueCollection();
		
		public const int CurrentPage = -1;
		public const int DontOverride = -1;
		
		public SqlOutputFormat(string name, string renderingExtension)
		{
			this.Name = name;
			this.renderingExtension = renderingExtension;
		}
		
		/// <summary>
		/// Leaves the rendering extension null until a subclass sets RenderingExtension.
		/// </summary>
		protected SqlOutputFormat(string name)
		{
			this.Name = name;
		}
		
		protected internal string RenderingExtension
		{
			get { return this.renderingExtension; }
			set { this.renderingExtension = value; }
		}
		
		/// <summary>
		/// Each value is wrapped in CDATA, so markup characters in it are not parsed. For example,
		/// key "Toolbar" with value "false" gives
		/// &lt;Toolbar&gt;&lt;![CDATA[false]]&gt;&lt;/Toolbar&gt;, and an empty bag gives
		/// "&lt;DeviceInfo&gt;&lt;/DeviceInfo&gt;".
		/// </summary>
		internal string DeviceInfo
		{
			get
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				builder.Append("<DeviceInfo>");
				foreach (string key in this.options.AllKeys)
					builder.Append("<").Append(key).Append("><![CDATA[").Append(options[key]).Append("]]></").Append(key).Append(">");
				
				builder.Append("</DeviceInfo>");
				return builder.ToString();
			}
		}
		
		/// <summary>
		/// Starts with '&amp;' so it can be appended to an existing URL query. For example,
		/// "&amp;rs:Format=PDF&amp;rc:Toolbar=false".
		/// </summary>
		internal string UrlAccessQueryString
		{
			get
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				builder.Append("&rs:Format=").Append(this.RenderingExtension);
				foreach (string key in this.options.AllKeys)
					builder.Append("&rc:").Append(key).Append("=").Append(Format.QueryString("{0}", this.options[key]));
				return builder.ToString();
			}
		}
		
		public override object Clone()
		{
			SqlOutputFormat format = (SqlOutputFormat) base.Clone();
			// Without a new collection, the clone would share and change the original's options.
			format.options = new System.Collections.Specialized.NameValueCollection(this.options);
			return format;
		}
		
		protected string GetString(string optionName, string defaultValue)
		{
			string val = this.options[optionName];
			if (val == null) return defaultValue;
			return val;
		}
		
		protected void SetString(string optionName, string val)
		{
			this.options[optionName] = val;
		}
		
		protected bool GetBoolean(string optionName, bool defaultValue)
		{
			string val = this.options[optionName];
			if (val == null) return defaultValue;
			// Only "true" in any letter case gives true; any other text, such as "yes", gives
			// false.
			return val.ToLower() == "true";
		}
		
		protected void SetBoolean(string optionName, bool val)
		{
			this.options[optionName] = val.ToString();
		}
		
		protected int GetInt32(string optionName, int defaultValue)
		{
			string val = this.options[optionName];
			if (val == null) return defaultValue;
			// A stored value that is not an integer makes int.Parse throw FormatException.
			return int.Parse(val);
		}
		
		protected void SetInt32(string optionName, int val)
		{
			this.options[optionName] = val.ToString();
		}
		
		/// <summary>
		/// A value equal to the default removes the option, so it is left out of DeviceInfo and the
		/// query string, and GetInt32 falls back to its default.
		/// </summary>
		protected void SetInt32(string optionName, int val, int defaultValue)
		{
			if (val == defaultValue) this.options.Remove(optionName);
			else this.options[optionName] = val.ToString();
		}
	}
}

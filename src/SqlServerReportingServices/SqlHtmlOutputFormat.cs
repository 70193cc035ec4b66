/*
 * Describes HTML rendering options as named settings on the SqlOutputFormat base. Unlike the other
 * formats, its constructor does not fix the rendering extension; HtmlVersion chooses it by mapping
 * each version to an extension name through two static tables. A new instance starts as HTML 4.0
 * with JavaScript off. The IHtmlOutputFormat resource URL is stored as StreamRoot.
 */
using System;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	[Serializable]
	public class SqlHtmlOutputFormat : SqlOutputFormat, IHtmlOutputFormat
	{
		/// <summary>
		/// verToExt holds the three version-to-extension pairs, and extToVer is built from it as
		/// the reverse, so both hold the same pairs.
		/// </summary>
		static readonly System.Collections.Hashtable verToExt;
		static readonly System.Collections.Hashtable extToVer;
		static SqlHtmlOutputFormat()
		{
			verToExt = new System.Collections.Hashtable();
			verToExt[HtmlVersion.HTML32] = "HTML3.2";
			verToExt[HtmlVersion.HTML40] = "HTML4.0";
			verToExt[HtmlVersion.HTML50] = "HTML5";

			extToVer = new System.Collections.Hashtable();
			foreach(System.Collections.DictionaryEntry entry in verToExt)
				extToVer[entry.Value] = entry.Key;
		}
		public SqlHtmlOutputFormat(string name) : base(name)
		{
			// Stored explicitly, so a new instance reads false rather than the getter's default of
			// true.
			JavaScript = false;
			// Sets RenderingExtension to "HTML4.0", so HtmlVersion reads back HTML40 on a new
			// instance.
			HtmlVersion = HtmlVersion.HTML40;
		}
		public HtmlVersion HtmlVersion
		{
			// When RenderingExtension is anything other than the three extension names, the table
			// returns null and the unboxing cast throws.
			get { return (HtmlVersion)extToVer[this.RenderingExtension]; }
			set { this.RenderingExtension = (string)verToExt[value]; }
		}

		public string BookmarkID
		{
			get { return GetString("BookmarkID", null); }
			set { SetString("BookmarkID", value); }
		}


		public bool DocMap
		{
			get { return GetBoolean("DocMap", true); }
			set { SetBoolean("DocMap", value); }
		}

		public string DocMapID
		{
			get { return GetString("DocMapID", null); }
			set { SetString("DocMapID", value); }
		}

		public int EndFind
		{
			// StartFind, EndFind and FallbackPage all read as -1 when unset.
			get { return GetInt32("EndFind", -1); }
			set { SetInt32("EndFind", value); }
		}

		public string FindString
		{
			get { return GetString("FindString", ""); }
			set { SetString("FindString", value); }
		}

		public int FallbackPage
		{
			get { return GetInt32("FallbackPage", -1); }
			set { SetInt32("FallbackPage", value); }
		}

		public string GetImage
		{
			get { return GetString("GetImage", null); }
			set { SetString("GetImage", value); }
		}

		public bool HtmlFragment
		{
			// The setting key is spelled "HTMLFragment", not with the property's casing.
			get { return GetBoolean("HTMLFragment", false); }
			set { SetBoolean("HTMLFragment", value); }
		}

		public string Icon
		{
			get { return GetString("Icon", null); }
			set { SetString("Icon", value); }
		}

		public bool JavaScript
		{
			get { return GetBoolean("JavaScript", true); }
			set { SetBoolean("JavaScript", value); }
		}

		public string LinkTarget
		{
			get { return GetString("LinkTarget", null); }
			set { SetString("LinkTarget", value); }
		}

		public bool Parameters
		{
			get { return GetBoolean("Parameters", true); }
			set { SetBoolean("Parameters", value); }
		}

		public int Section
		{
			get { return GetInt32("Section", 1); }
			set { SetInt32("Section", value); }
		}

		public int StartFind
		{
			get { return GetInt32("StartFind", -1); }
			set { SetInt32("StartFind", value); }
		}

		public string StreamRoot
		{
			get { return GetString("StreamRoot", null); }
			set { SetString("StreamRoot", value); }
		}

		string IHtmlOutputFormat.ResourceUrl
		{
			get { return StreamRoot; }
			set { StreamRoot = value; }
		}

		public bool StyleStream
		{
			get { return GetBoolean("StyleStream", false); }
			set { SetBoolean("StyleStream", value); }
		}

		public bool Toolbar
		{
			get { return GetBoolean("Toolbar", true); }
			set { SetBoolean("Toolbar", value); }
		}

		public string Type
		{
			get { return GetString("Type", null); }
			set { SetString("Type", value); }
		}

		public string Zoom
		{
			get { return GetString("Zoom", "100"); }
			set { SetString("Zoom", value); }
		}
	}
}

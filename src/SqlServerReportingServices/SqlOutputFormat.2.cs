using OBSAVEL.Reporting.Design;
using System;
using System.Text;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// HTML render settings. The HTML version is stored as the rendering extension name, and each
	/// other property is a device-info entry with the default shown.
	/// </summary>
	[Serializable]
	public class SqlHtmlOutputFormat : SqlOutputFormat, IHtmlOutputFormat
	{
		static readonly System.Collections.Hashtable verToExt;
		static readonly System.Collections.Hashtable extToVer;
		static SqlHtmlOutputFormat()
		{
			verToExt = new System.Collections.Hashtable();
			verToExt[HtmlVersion.HTML32] = "HTML3.2";
			verToExt[HtmlVersion.HTML40] = "HTML4.0";
			// Each version needs a distinct name here because the reverse table is built from
			// these values.
			verToExt[HtmlVersion.HTML50] = "HTML5";

			extToVer = new System.Collections.Hashtable();
			foreach(System.Collections.DictionaryEntry entry in verToExt)
				extToVer[entry.Value] = entry.Key;
		}
		public SqlHtmlOutputFormat(string name) : base(name)
		{
			// Turns JavaScript off even though the getter defaults to true when the setting is
			// missing.
			JavaScript = false;
			HtmlVersion = HtmlVersion.HTML40;
		}
		public HtmlVersion HtmlVersion
		{
			// An extension not listed in the table returns null, and unboxing null into
			// HtmlVersion throws.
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
			// The shared resource URL maps onto StreamRoot.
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

	[Serializable]
    public class SqlMhtmlOutputFormat : SqlOutputFormat
    {
        /// <summary>
        /// MHTML turns JavaScript off in the constructor and also defaults it to false.
        /// </summary>
        public SqlMhtmlOutputFormat(string name) : base(name, "MHTML")
        {
            JavaScript = false;
        }
        public bool JavaScript
        {
            get { return GetBoolean("JavaScript", false); }
            set { SetBoolean("JavaScript", value); }
        }
        public bool MHTMLFragment
        {
            get { return GetBoolean("MHTMLFragment", false); }
            set { SetBoolean("MHTMLFragment", value); }
        }
    }

	[Serializable]
	public class SqlExcelOutputFormat : SqlOutputFormat
	{
		public SqlExcelOutputFormat(string name) : base(name, "EXCEL")
		{
		}

		public bool OmitDocumentMap
		{
			get { return GetBoolean("OmitDocumentMap", false); }
			set { SetBoolean("OmitDocumentMap", value); }
		}

		public bool OmitFormulas
		{
			get { return GetBoolean("OmitFormulas", false); }
			set { SetBoolean("OmitFormulas", value); }
		}

		public string RemoveSpace
		{
			get { return GetString("RemoveSpace", "0.125in"); }
			set { SetString("RemoveSpace", value); }
		}
	}

	[Serializable]
	public class SqlPowerPointOutputFormat : SqlOutputFormat
	{
		public SqlPowerPointOutputFormat(string name) : base(name, "ASPPT")
		{
			
		}
	}

	[Serializable]
	public class SqlPdfOutputFormat : SqlOutputFormat
	{
		public SqlPdfOutputFormat(string name) : base(name, "PDF")
		{
		}

		public int Columns
		{
			get { return GetInt32("Columns", -1); }
			// Setting -1 is passed as a third argument to the setter, matching the getter's
			// default.
			set { SetInt32("Columns", value, -1); }
		}

		public int ColumnSpacing
		{
			get { return GetInt32("ColumnSpacing", -1); }
			set { SetInt32("ColumnSpacing", value, -1); }
		}

		public int DpiX
		{
			get { return GetInt32("DpiX", 300); }
			set { SetInt32("DpiX", value); }
		}

		public int DpiY
		{
			get { return GetInt32("DpiY", 300); }
			set { SetInt32("DpiY", value); }
		}

		public int EndPage
		{
			// When EndPage is unset it follows StartPage, so the default renders a single page.
			get { return GetInt32("EndPage", StartPage); }
			set { SetInt32("EndPage", value); }
		}

		public string MarginBottom
		{
			get { return GetString("MarginBottom", null); }
			set { SetString("MarginBottom", value); }
		}

		public string MarginLeft
		{
			get { return GetString("MarginLeft", null); }
			set { SetString("MarginLeft", value); }
		}

		public string MarginRight
		{
			get { return GetString("MarginRight", null); }
			set { SetString("MarginRight", value); }
		}

		public string MarginTop
		{
			get { return GetString("MarginTop", null); }
			set { SetString("MarginTop", value); }
		}

		public string PageHeight
		{
			get { return GetString("PageHeight", null); }
			set { SetString("PageHeight", value); }
		}

		public string PageWidth
		{
			get { return GetString("PageWidth", null); }
			set { SetString("PageWidth", value); }
		}

		public int StartPage
		{
			get { return GetInt32("StartPage", 1); }
			set { SetInt32("StartPage", value); }
		}
	}

	[Serializable]
	public class SqlImageOutputFormat : SqlOutputFormat
	{
		public SqlImageOutputFormat(string name) : base(name, "IMAGE")
		{
		}

		public int ColorDepth
		{
			get { return GetInt32("ColorDepth", 24); }
			set { SetInt32("ColorDepth", value); }
		}

		public int Columns
		{
			get { return GetInt32("Columns", -1); }
			set { SetInt32("Columns", value, -1); }
		}

		public int ColumnSpacing
		{
			get { return GetInt32("ColumnSpacing", -1); }
			set { SetInt32("ColumnSpacing", value, -1); }
		}

		public int DpiX
		{
			get { return GetInt32("DpiX", 96); }
			set { SetInt32("DpiX", value); }
		}

		public int DpiY
		{
			get { return GetInt32("DpiY", 96); }
			set { SetInt32("DpiY", value); }
		}

		public int EndPage
		{
			get { return GetInt32("EndPage", StartPage); }
			set { SetInt32("EndPage", value); }
		}

		public string MarginBottom
		{
			get { return GetString("MarginBottom", null); }
			set { SetString("MarginBottom", value); }
		}

		public string MarginLeft
		{
			get { return GetString("MarginLeft", null); }
			set { SetString("MarginLeft", value); }
		}

		public string MarginRight
		{
			get { return GetString("MarginRight", null); }
			set { SetString("MarginRight", value); }
		}

		public string MarginTop
		{
			get { return GetString("MarginTop", null); }
			set { SetString("MarginTop", value); }
		}

		public string OutputFormat
		{
			get { return GetString("OutputFormat", null); }
			set { SetString("OutputFormat", value); }
		}

		public string PageHeight
		{
			get { return GetString("PageHeight", null); }
			set { SetString("PageHeight", value); }
		}

		public string PageWidth
		{
			get { return GetString("PageWidth", null); }
			set { SetString("PageWidth", value); }
		}

		public int StartPage
		{
			get { return GetInt32("StartPage", 1); }
			set { SetInt32("StartPage", value); }
		}
	}

	/// <summary>
	/// Running mean and population variance, updated one sample at a time without keeping the
	/// samples.
	/// </summary>
	public class Stats
	{
		public double N = 0;
		public double Mean = 0;
		public double Variance = 0;
		public double StdDev = 0;
		public void AddSample(double sample)
		{
			// Rebuilds the sum of squares from the old variance: N*(Var+Mean^2) equals the sum of
			// x^2. Samples 2 then 4 give mean 3 and variance 10/2-9=1.
			double varSum = N * (Variance + Math.Pow(Mean, 2)) + Math.Pow(sample, 2);
			Mean = (N * Mean + sample) / (N + 1);
			// Computes E[x^2]-Mean^2, which can come out slightly negative through rounding,
			// making Sqrt return NaN.
			Variance = varSum / (N + 1) - Math.Pow(Mean, 2);
			StdDev = Math.Sqrt(Variance);
			// N goes up last because the formulas above use the old count.
			N++;
		}
	}

	[Serializable]
	public class SqlCsvOutputFormat : SqlOutputFormat
	{
		static readonly System.Collections.Hashtable encToStr;
		static readonly System.Collections.Hashtable strToEnc;
		static SqlCsvOutputFormat()
		{
			encToStr = new System.Collections.Hashtable();
			// Encoding objects map to the names stored in the settings. An encoding not listed
			// here is stored as null.
			encToStr[Encoding.ASCII] = "ASCII";
			encToStr[Encoding.UTF7] = "UTF7";
			encToStr[Encoding.UTF8] = "UTF8";
			encToStr[Encoding.Unicode] = "Unicode";

			strToEnc = new System.Collections.Hashtable();
			foreach(System.Collections.DictionaryEntry entry in encToStr)
				strToEnc[entry.Value] = entry.Key;
		}

		public SqlCsvOutputFormat(string name) : base(name, "CSV")
		{			
		}

		public Encoding Encoding
		{
			// Defaults to "Unicode"; a stored name not in the table returns null.
			get { return (Encoding)strToEnc[GetString("Encoding", "Unicode")]; }
			set { SetString("Encoding", (string)encToStr[value]); }
		}

		public string Extension
		{
			get { return GetString("Extension", ".CSV"); }
			set { SetString("Extension", value); }
		}

		public string FieldDelimiter
		{
			get { return GetString("FieldDelimiter", ","); }
			set{ SetString("FieldDelimiter", value); }
		}

		public bool NoHeader
		{
			get { return GetBoolean("NoHeader", false); }
			set { SetBoolean("NoHeader", value); }
		}

		public string Qualifier
		{
			get { return GetString("Qualifier", null); }
			set { SetString("Qualifier", value); }
		}

		public string RecordDelimiter
		{
			get { return GetString("RecordDelimiter", "\r\n"); }
			set { SetString("RecordDelimiter", value); }
		}

		public bool SuppressLineBreaks
		{
			get { return GetBoolean("SuppressLineBreaks", false); }
			set { SetBoolean("SuppressLineBreaks", value); }
		}
	}

	[Serializable]
	public class SqlXmlOutputFormat : SqlOutputFormat
	{
		public SqlXmlOutputFormat(string name) : base(name, "XML")
		{
            // Raw values are the default for XML export; set this to get formatted values instead.
            UseFormattedValues = false;
		}

		public string XSLT
		{
			get { return GetString("XSLT", null); }
			set { SetString("XSLT", value); }
		}

		public string MIMEType
		{
			get { return GetString("MIMEType", null); }
			set { SetString("MIMEType", value); }
		}

        public bool UseFormattedValues
        {
            get { return GetBoolean("UseFormattedValues", false); }
            set { SetBoolean("UseFormattedValues", value); }
        }

		public bool Indented
		{
			get { return GetBoolean("Indented", false); }
			set { SetBoolean("Indented", value); }
		}

		public bool OmitSchema
		{
			get { return GetBoolean("OmitSchema", false); }
			set { SetBoolean("OmitSchema", value); }
		}

		public string Encoding
		{
			get { return GetString("Encoding", null); }
			set { SetString("Encoding", value); }
		}

		public string FileExtension
		{
			get { return GetString("FileExtension", null); }
			set { SetString("FileExtension", value); }
		}
	}
}

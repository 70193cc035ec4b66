/*
 * Describes CSV rendering options as named settings on the SqlOutputFormat base. Each property
 * reads its setting, or a default when it is unset. The text encoding is stored by name and turned
 * back into an Encoding object through two static tables.
 */
using System;
using System.Text;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	[Serializable]
	public class SqlCsvOutputFormat : SqlOutputFormat
	{
		/// <summary>
		/// Maps each of the four supported Encoding instances to the name stored in the settings;
		/// strToEnc is built from it as the reverse, so the two tables hold the same pairs.
		/// </summary>
		static readonly System.Collections.Hashtable encToStr;
		static readonly System.Collections.Hashtable strToEnc;
		static SqlCsvOutputFormat()
		{
			encToStr = new System.Collections.Hashtable();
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
			// An unset setting reads as "Unicode" and yields Encoding.Unicode, while a stored name
			// not in the table looks up as null.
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
}

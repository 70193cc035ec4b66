/*
 * Describes XML rendering options as named settings on the SqlOutputFormat base; the strings read
 * as null and the booleans as false when unset.
 */
using System;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	[Serializable]
	public class SqlXmlOutputFormat : SqlOutputFormat
	{
		public SqlXmlOutputFormat(string name) : base(name, "XML")
		{
            // Written explicitly, matching the getter's false default.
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
			// A plain string here, unlike the Encoding object on the CSV format, and null when
			// unset.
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

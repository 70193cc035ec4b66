/*
 * Describes MHTML rendering options as two boolean settings on the SqlOutputFormat base, both
 * false when unset.
 */
using System;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	[Serializable]
    public class SqlMhtmlOutputFormat : SqlOutputFormat
    {
        public SqlMhtmlOutputFormat(string name) : base(name, "MHTML")
        {
            // Stores false explicitly, the same value the getter returns when the setting is
            // absent.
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
}

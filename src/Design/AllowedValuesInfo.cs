/*
 * Holds an allowed-value list and a group list, plus the names of the id and name fields.
 */
using System;

namespace OBSAVEL.Reporting.Design
{
    [Serializable]
    public class AllowedValuesInfo
    {
        public ReportSchemaAllowedValueList Values;
        public ReportSchemaAllowedValueList Groups;
        public string IdField;
        public string NameField;
    }
}

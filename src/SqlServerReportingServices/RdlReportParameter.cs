/*
 * Wraps a report parameter definition: its data type, nullability, blank handling, prompt, a
 * single default value and a list of valid values drawn from a data set. The static GetDataType
 * overloads map .NET types, directly or through a schema data type, onto the report parameter data
 * types.
 */
using System;
using OBSAVEL;
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
    public class RdlReportParameter : RdlElementWithName
	{
        public RdlReportParameter(RdlReport report, System.Xml.XmlElement el) : base(report, el)
		{
		}
		
		//--------------------------------------------------------------------------
        public RdlDataType DataType
        {
            // A missing DataType reads as String.
            get { return (RdlDataType)GetEnum("sql:DataType", RdlDataType.String); }
            set { SetEnum("sql:DataType", value); }
        }
        
        //--------------------------------------------------------------------------
        public bool Nullable
        {
            // Nullable and AllowBlank both read as false when their element is absent.
            get { return GetBoolean("sql:Nullable", false); }
            set { SetBoolean("sql:Nullable", value); }
        }
        
        //--------------------------------------------------------------------------
        public bool AllowBlank
        {
            get { return GetBoolean("sql:AllowBlank", false); }
            set { SetBoolean("sql:AllowBlank", value); }
        }
        
        //--------------------------------------------------------------------------
        public RdlAutoBoolean UsedInQuery
        {
            // A missing UsedInQuery reads as Auto.
            get { return (RdlAutoBoolean)GetEnum("sql:UsedInQuery", RdlAutoBoolean.Auto); }
            set { SetEnum("sql:UsedInQuery", value); }
        }
        
        //--------------------------------------------------------------------------
        public string Prompt
        {
            get { return GetValue("sql:Prompt"); }
            set { SetValue("sql:Prompt", value); }
        }

        //--------------------------------------------------------------------------
        public string DefaultValue
        {
            // Addresses a single Value under DefaultValue/Values; this property gives no way to
            // set several defaults.
            get { return GetValue("sql:DefaultValue/sql:Values/sql:Value"); }
            set { SetValue("sql:DefaultValue/sql:Values/sql:Value", value); }
        }
        
        //--------------------------------------------------------------------------
        public void SetValidValues(RdlDataSet dataset, string valueField, string labelField)
        {
        	// Any earlier ValidValues content is removed first, so calling this again replaces the
        	// list source instead of adding a second one.
        	RemoveElements("sql:ValidValues");
        	
			System.Xml.XmlElement el = AddElement("sql:ValidValues/sql:DataSetReference");
			// The data set is referenced by its current Name. valueField and labelField name
			// fields of that data set, such as ones added with RdlDataSet.AddField.
			SetValue(el, "sql:DataSetName", dataset.Name);
			SetValue(el, "sql:ValueField", valueField);
			SetValue(el, "sql:LabelField", labelField);
		}
		
		//--------------------------------------------------------------------------
		internal static RdlDataType GetDataType(ReportSchemaDataType dataType)
		{
			// Maps through the schema type's Type property, using the overload below.
			return GetDataType(dataType.Type);
		}
		
		//--------------------------------------------------------------------------
		internal static RdlDataType GetDataType(Type type)
		{
			// Only exact type matches count: string and Guid map to String; byte, short and int to
			// Integer; float, double and decimal to Float. Any other type reaches the else branch
			// and throws ArgumentException, including long, char and int?, since typeof(int?) is
			// not typeof(int).
			if (type == typeof(string) || type == typeof(Guid))
				return RdlDataType.String;
			else if (type == typeof(bool))
				return RdlDataType.Boolean;
			else if (type == typeof(byte) || type == typeof(short) || type == typeof(int))
				return RdlDataType.Integer;
			else if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
				return RdlDataType.Float;
			else if (type == typeof(DateTime))
				return RdlDataType.DateTime;
			else
				throw new ArgumentException("The specified data .NET type, " + type.Name + ", could not be mapped to a SQL Server Reporting data type.");
		}
	}
}

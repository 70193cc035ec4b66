// Stand-in for the report server (SQL Server Reporting Services): the SOAP headers and data types of its endpoints, in the namespace of the service that sends them.
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ReportServer
{
	public class ServerInfoHeader : SoapHeader
	{
		public string ReportServerVersionNumber = Catalog.Version;
	}

	public class BatchHeader : SoapHeader
	{
		public string BatchID;
	}

	public class SessionHeader : SoapHeader
	{
		public string SessionId;
	}

	public class ExecutionHeader : SoapHeader
	{
		public string ExecutionID;
	}

	public class CatalogItem
	{
		public string Name;
		public string Path;
		public ItemTypeEnum Type;
	}

	public enum ItemTypeEnum { Unknown, Folder, Report, Resource, LinkedReport, DataSource }

	[XmlInclude(typeof(SearchCondition))]
	public class Property
	{
		public string Name;
		public string Value;
	}

	public class SearchCondition : Property
	{
	}

	public enum BooleanOperatorEnum { And, Or }

	public class ParameterValue
	{
		public string Name;
		public string Value;
		public string Label;
	}

	public class Warning
	{
	}

	public class DataSourceCredentials
	{
	}

	public class ReportParameter
	{
		public string Name;
		public ParameterTypeEnum Type;
		public bool Nullable;
		public bool AllowBlank;
		public bool MultiValue;
		public string Prompt;
		[XmlArrayItem("Dependency")]
		public string[] Dependencies;
		public bool ValidValuesQueryBased;
		public ValidValue[] ValidValues;
		[XmlArrayItem("Value")]
		public string[] DefaultValues;
		public ParameterStateEnum State;
	}

	public enum ParameterTypeEnum { Boolean, DateTime, Integer, Float, String }

	public enum ParameterStateEnum { HasValidValue, MissingValidValue, HasOutstandingDependencies, DynamicValuesUnavailable }

	public class ValidValue
	{
		public string Label;
		public string Value;
	}

	public class DataSourceDefinition
	{
	}

	/// <summary>
	/// ExecutionInfo, DataSourceDefinition and Warning have no members in this stub, unlike the
	/// service's types, which carry execution state, connection settings and warning codes and
	/// messages.
	/// </summary>
	public class ExecutionInfo
	{
	}
}

/*
 * Holds one report parameter's metadata, current values, allowed values and the parameters it
 * depends on. The adapter's GetReportParameters fills and refreshes these. Value gives a
 * single-value view over Values.
 */
namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	using System;
	using OBSAVEL.Text;
	using OBSAVEL.Reporting;


	[Serializable]
	public class SqlReportParameter : IReportParameter
	{
		private string name;
		private string label;
		private Type type;
		private bool isRequired;	//Is a value required of non-null    (was nullable vs required)
		private bool isMultiValued;
		private bool hasOutstandingDependencies;
		private bool nullable;
		
		private ReportParameterValueList values;
		private ReportParameterValueList validValues;
		private ReportParameterList dependencies;
		private bool useValidValues;		//Is a query run to supply valid values
		
		/// <summary>
		/// All three lists start empty; Dependencies is bound to the owning report.
		/// </summary>
		internal SqlReportParameter(SqlReport report)
		{
			this.dependencies = new ReportParameterList(report);
			this.values = new ReportParameterValueList();
			this.validValues = new ReportParameterValueList();
		}
		
		/// <summary>
		/// For example, the label "=User.Id" makes the parameter contextual, with ContextExpression
		/// "User.Id".
		/// </summary>
		public bool IsContextual
		{
			get
			{
				return label != null && label.StartsWith("=");
			}
		}
		
		internal string ContextExpression
		{
			// Drops the first character of any non-empty label, so it is meaningful only when
			// IsContextual is true.
			get { return String.IsNullOrEmpty(label) ? String.Empty : label.Substring(1); }
		}
		
		public override string ToString()
		{
			return String.Format("{0}: {1}", this.Name, new ListBuilder("", ", ", "", false, this.Values));
		}
		
		public string Name
		{
			get { return name; }
			set {
				name = value;
			}
		}
		
		public string Label
		{
			get { return label; }
			set { label = value; }
		}
		
		public Type Type
		{
			get { return type; }
			internal set { type = value; }
		}
		
		public bool IsRequired
		{
			get { return isRequired; }
			internal set { isRequired = value; }
		}
		
		public bool IsMultiValued
		{
			get { return isMultiValued; }
			internal set { isMultiValued = value; }
		}
		
		public bool HasOutstandingDependencies
		{
			get { return hasOutstandingDependencies; }
			set { hasOutstandingDependencies = value; }
		}
		
		public bool Nullable
		{
			get { return nullable; }
			internal set { nullable = value; }
		}
		
		public ReportParameterValue Value
		{
			// Reading Value on an empty list adds an empty-string entry, so a plain read changes
			// Values.
			get { if (this.Values.Count == 0) this.Values.Add(""); return this.Values[0]; }
			// Replaces all current values with this single one.
			set { this.Values.Clear(); this.Values.Add(value); }
		}
		
		public ReportParameterValueList Values
		{
			get { return this.values; }
			set { this.values = value; }
		}
		
		public ReportParameterValueList ValidValues
		{
			get { return this.validValues; }
			set { this.validValues = value; }
		}
		
		public ReportParameterList Dependencies
		{
			get { return this.dependencies; }
			set { this.dependencies = value; }
		}		
		
		public bool UseValidValues
		{
			get { return useValidValues; }
			set { this.useValidValues = value; }
		}
	}
}

namespace OBSAVEL.Reporting
{
	/// <summary>
	/// A run-time parameter of a published report.
	/// </summary>
	public interface IReportParameter
	{
		string Name { get; }

		string Label { get; }

		/// <summary>
		/// The first of <see cref="Values"/>; setting it replaces them all.
		/// </summary>
		ReportParameterValue Value { get; set; }

		ReportParameterValueList Values { get; }

		ReportParameterValueList ValidValues { get; }

		/// <summary>
		/// The parameters this one's valid values depend on; may be null.
		/// </summary>
		ReportParameterList Dependencies { get; }

		bool IsRequired { get; }

		bool IsMultiValued { get; }

		bool HasOutstandingDependencies { get; }
	}
}

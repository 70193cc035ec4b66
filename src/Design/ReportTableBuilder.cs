using System;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Groups a report's columns into table instances and follows changes of their parameter
	/// values. Declaration only: building comes with the [schema] issue.
	/// </summary>
	[Serializable]
	public class ReportTableBuilder
	{
		private Report report;
		private bool enableOnColumnParameterChanged = true;

		public ReportTableBuilder(Report report)
		{
			this.report = report;
		}

		/// <summary>
		/// Whether a change of a column parameter value regroups the columns.
		/// </summary>
		public bool EnableOnColumnParameterChanged
		{
			get { return enableOnColumnParameterChanged; }
			set { enableOnColumnParameterChanged = value; }
		}

		/// <summary>
		/// Fills <see cref="Report.Tables"/>.
		/// </summary>
		public void BuildTables()
		{
			throw new NotSupportedException("ReportTableBuilder.BuildTables");
		}
	}
}

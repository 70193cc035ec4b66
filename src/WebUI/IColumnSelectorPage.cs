using System.Collections.Generic;
using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.WebUI
{
	/// <summary>
	/// Implemented by a page that hosts a <see cref="ColumnSelector"/>.
	/// </summary>
	public interface IColumnSelectorPage
	{
		Dictionary<ReportTypeTable, ReportTypeColumnList> AvailableColumnsPerReportTypeTable { get; }
	}
}

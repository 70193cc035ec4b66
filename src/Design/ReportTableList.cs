using System;
using System.Collections.Generic;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// A typed list of the <see cref="ReportTable"/> instances of a report.
	/// </summary>
	[Serializable]
	public class ReportTableList : List<ReportTable>
	{
	}
}

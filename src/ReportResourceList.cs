using System;
using System.Collections;

namespace OBSAVEL.Reporting
{
	/// <summary>
	/// A typed collection of <see cref="ReportResource"/>.
	/// </summary>
	[Serializable]
	public class ReportResourceList : CollectionBase
	{
		public int Add(ReportResource item)
		{
			return List.Add(item);
		}
	}
}

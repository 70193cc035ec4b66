using System;

namespace OBSAVEL.Reporting
{
	/// <summary>
	/// Estimated time to produce a report, from the recorded runs.
	/// </summary>
	[Serializable]
	public class ReportCost
	{
		private double averageSeconds;
		private double stdDevSeconds;

		public double AverageSeconds
		{
			get { return averageSeconds; }
			set { averageSeconds = value; }
		}

		public double StdDevSeconds
		{
			get { return stdDevSeconds; }
			set { stdDevSeconds = value; }
		}
	}
}

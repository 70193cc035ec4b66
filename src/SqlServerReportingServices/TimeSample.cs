/*
 * Measures the time from construction until the last of a set number of steps calls Done, then
 * records that time in seconds in the shared Stats. Every count change takes a lock on the Stats
 * object.
 */
namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	using System;

	public class TimeSample
	{
		private int steps;
		private Stats stats;
		/// <summary>
		/// The clock starts when the object is built, not when Steps is set.
		/// </summary>
		private DateTime start = DateTime.Now;
		
		public TimeSample(Stats stats)
		{
			this.stats = stats;
		}
		
		public int Steps
		{
			get { return this.steps; }
			set { lock(this.stats) {this.steps = value;} }
		}
		
		public void Done()
		{
			// With Steps at 0 (never set, or already finished), Done does nothing, so a sample is
			// recorded at most once per countdown.
			if (this.steps == 0) return;
			lock(this.stats)
			{
				this.steps--;
				// Ticks are 100 ns, so multiplying by 0.0000001 gives seconds; for example,
				// 25,000,000 ticks is 2.5 s.
				if (this.steps == 0) this.stats.AddSample((DateTime.Now.Ticks - this.start.Ticks) * 0.0000001);
			}
		}
	}
}

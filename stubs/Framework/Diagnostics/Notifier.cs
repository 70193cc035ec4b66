// Stand-in for the maker's framework (OBSAVEL.Diagnostics): reports errors that the code catches and goes on from.
using System;
using System.Diagnostics;

namespace OBSAVEL.Diagnostics
{
	/// <summary>Writes the exception to System.Diagnostics.Trace, where the configured listeners pick it up.</summary>
	public static class Notifier
	{
		public static void NotifyAll(Exception exception)
		{
			Trace.TraceError("{0}", exception);
		}
	}
}

using System;
using System.IO;
using System.Text;
using OBSAVEL.Reporting.SqlServerReportingServices;

namespace OBSAVEL.Reporting.Proxy
{
	/// <summary>
	/// The program that SqlReport starts to render a report in a separate process: it reads its
	/// options from standard input and writes the rendered report to standard output.
	/// </summary>
	public static class Program
	{
		public static int Main()
		{
			// The header lines are ASCII and the parent reads the HTML body as UTF-8, so no byte order mark.
			StreamWriter output = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false));
			Console.SetOut(output);
			new ProxyExe().Run();
			output.Flush();
			return 0;
		}
	}
}

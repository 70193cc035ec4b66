/*
 * Runs one report render as a separate process. Option lines read from standard input configure an
 * adapter, the report path, the format and the parameters. The result goes to standard output as
 * header lines followed by the rendered body. The header lines are the content length, the MIME
 * type, the base64-serialized adapter, the resource count and one resource id per line.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using OBSAVEL.Util;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	// app used to run report in a separate executable
	public class ProxyExe
	{
		string path = string.Empty;
		IList parameters;
		SqlOutputFormat format;
		ReportingServiceAdapter rsa;
		string Path { get { return path; } }
		SqlOutputFormat Format { get { return format; } }
		public void Run()
		{
			try
			{
				Initialize(Console.In);
				SqlRenderedReport report = rsa.RenderReport(path, parameters, Format, null);
				Console.Out.WriteLine(report.ContentLength);
				Console.Out.WriteLine(report.MimeType);
				Console.Out.WriteLine(SerializationUtil.SerializeBase64(rsa));
				Console.WriteLine(report.Resources.Count);
				foreach(ReportResource resource in report.Resources)
					Console.WriteLine(resource.Id);
				Console.Out.Flush();
				report.Write(Console.Out);
			}
			catch(Exception err)
			{
				// A -1 in place of the content length, followed by the exception text, signals
				// failure. An error while writing the body still appends these after the partial
				// output.
				Console.Out.WriteLine("-1");
				Console.Out.Flush();
				Console.Out.WriteLine(err.ToString());
			}
			finally
			{
				Console.Out.Flush();
			}
		}
		void Initialize(TextReader input)
		{
			string line;
			int count = 0;
			while ((line = input.ReadLine()) != null) 
			{
				if(line.StartsWith("-debug"))
				{
					if(!Debugger.IsAttached)
						Debugger.Launch();
					Debugger.Break();
				}
				else
				{
					// Each option is two characters plus one separator, so "-u /Sales" gives
					// "/Sales". A line shorter than three characters makes Substring throw.
					string value = line.Substring(3, line.Length - 3);
					if(line.StartsWith("-v"))
					{
						rsa = ReportingServiceAdapter.Create(value);
						parameters = rsa.NewParameterValueList();
					}
					else if(count == 0)
						throw new ApplicationException("Invalid arguments: -v must be first argument");

					if(line.StartsWith("-u"))
						path = value;
					else if(line.StartsWith("-U"))
					{
						// -P and -D set fields on this credential, so a later -U replaces it and
						// drops them.
						rsa.Credentials = new System.Net.NetworkCredential();
						((System.Net.NetworkCredential)rsa.Credentials).UserName = value;
					}
					else if(line.StartsWith("-P"))
						((System.Net.NetworkCredential)rsa.Credentials).Password = value;
					else if(line.StartsWith("-D"))
						((System.Net.NetworkCredential)rsa.Credentials).Domain = value;
					else if(line.StartsWith("-x"))
						rsa.ServiceUrl = value;
					else if(line.StartsWith("-t"))
						rsa.ServiceTimeout = int.Parse(value);
					else if(line.StartsWith("-f"))
						format = (SqlOutputFormat)SerializationUtil.DeserializeBase64(value);
					else if(line.StartsWith("-l"))
						rsa.ExecutionServiceUrl = value;
					else if(line.StartsWith("-p"))
					{
						// A "-p" value is name=value; the value may hold '=' itself.
						string[] parts = value.Split(new char[] { '=' }, 2);
						parameters.Add(rsa.NewParameterValue(parts[0], parts[1]));
					}
					// -debug lines are not counted, so they may come before -v.
					count++;
				}
			}
			if(path == string.Empty || format == null)
				throw new ApplicationException("Invalid arguments");
		}
	}

}

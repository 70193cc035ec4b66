/*
 * Wraps rendered output and its length. For HTML output, Write passes the text through filtering
 * readers; other types use the base Write. Either way, Write signals the timer once.
 */
namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	using System;
	using System.IO;
	
	public class SqlRenderedReport : RenderedReport
	{
		/// <summary>
		/// Version 9.0, compared against the server version to choose the extra filter.
		/// </summary>
		private static Version Sql2005 = new Version(9, 0, 0, 0);
		
		private Version serviceVersion;
		private TimeSample timer;
		private long contentLength;
		
		/// <summary>
		/// contentLength is taken from the caller, not measured from the stream.
		/// </summary>
		public SqlRenderedReport(Version serviceVersion, Stream contents, long contentLength, string mimeType, TimeSample timer)
			: base(contents, mimeType)
		{
			this.timer = timer;
			this.serviceVersion = serviceVersion;
			this.contentLength = contentLength;
		}
		
		public long ContentLength
		{
			get { return this.contentLength; }
		}
		
		public override void Write(TextWriter writer)
		{
			// The match is exact, so a MIME type with parameters, such as a charset, takes the
			// base path.
			if (this.MimeType == "text/html")
			{
				TextReader r = new StreamReader(this.Contents);
				try
				{
					if (serviceVersion >= Sql2005)
					{
						//Sql Server 2005 - resolve the overflow problem
						r = new FilteredStreamReader("style=\"overflow:auto;HEIGHT:100%;WIDTH:100%\"", 1, r);						
					}
					
					//Replace the end report tags to resolve the sizing issue
					r = new FilteredStreamReader("<TD WIDTH=\"100%\" HEIGHT=\"0\"></TD></TR><TR><TD WIDTH=\"0\" HEIGHT=\"100%\"></TD>", r);
					
					// Copies in WritingBufferSize chunks until Read returns 0.
					char[] chars = new char[WritingBufferSize];
					int count = 0;
					while ((count = r.Read(chars, 0, WritingBufferSize)) > 0)
					{
						writer.Write(chars, 0, count);
					}
				}
				finally
				{
					// At this point r is the outermost reader of the chain built above.
					r.Dispose();
				}
			}
			else
				base.Write(writer);
			
			// Done runs once per Write for every MIME type, taking one step off the timer's count.
			if (this.timer != null) this.timer.Done();
		}
	}
}

using System;
using System.Collections;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// A stream of a rendered report, fetched from the server through the adapter the first time
	/// its MIME type or contents are read.
	/// </summary>
	[Serializable]
	public class SqlReportResource : ReportResource
	{
		private string path;
		private IList parameters;
		private SqlOutputFormat format;
		/// <summary>
		/// Shared with the report's render; may be null (ProxyExe passes none).
		/// </summary>
		[NonSerialized]
		private TimeSample timer;
		private ReportingServiceAdapter adapter;
		private bool rendered;
		private string mimeType;
		private byte[] contents;

		public SqlReportResource(string path, IList parameters, SqlOutputFormat format, string resourceId, TimeSample timer, ReportingServiceAdapter adapter)
			: base(resourceId)
		{
			this.path = path;
			this.parameters = parameters;
			this.format = format;
			this.timer = timer;
			this.adapter = adapter;
		}

		public override string MimeType
		{
			get { Render(); return mimeType; }
		}

		public override byte[] Contents
		{
			get { Render(); return contents; }
		}

		/// <summary>
		/// Fetches the stream once; the fetch counts as one step of the render's timer.
		/// </summary>
		private void Render()
		{
			if (rendered) return;
			adapter.RenderResource(path, parameters, format, Id, out mimeType, out contents);
			rendered = true;
			if (timer != null) timer.Done();
		}
	}
}

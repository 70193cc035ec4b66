using System;
using System.IO;

namespace OBSAVEL.Reporting
{
	/// <summary>
	/// The output of a render: the report's bytes and the resources (images, charts) it links to.
	/// Disposing it closes <see cref="Contents"/>.
	/// </summary>
	public class RenderedReport : IDisposable
	{
		/// <summary>
		/// Size of the buffer the Write methods copy through.
		/// </summary>
		protected const int WritingBufferSize = 8192;

		private Stream contents;
		private string mimeType;
		private ReportResourceList resources = new ReportResourceList();

		public RenderedReport(Stream contents, string mimeType)
		{
			this.contents = contents;
			this.mimeType = mimeType;
		}

		public Stream Contents
		{
			get { return contents; }
		}

		public string MimeType
		{
			get { return mimeType; }
		}

		public ReportResourceList Resources
		{
			get { return resources; }
		}

		/// <summary>
		/// Copies the contents as text, decoded as UTF-8 unless a byte order mark says otherwise.
		/// </summary>
		public virtual void Write(TextWriter writer)
		{
			TextReader reader = new StreamReader(contents);
			char[] chars = new char[WritingBufferSize];
			int count;
			while ((count = reader.Read(chars, 0, WritingBufferSize)) > 0)
				writer.Write(chars, 0, count);
		}

		/// <summary>
		/// Copies the contents unchanged.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			byte[] bytes = new byte[WritingBufferSize];
			int count;
			while ((count = contents.Read(bytes, 0, WritingBufferSize)) > 0)
				writer.Write(bytes, 0, count);
		}

		public void Dispose()
		{
			if (contents != null) contents.Close();
		}
	}
}

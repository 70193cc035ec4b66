using System;

namespace OBSAVEL.Reporting
{
	/// <summary>
	/// A resource (image, chart) that a rendered report links to and that is served on its own.
	/// Kept in the session until it is requested.
	/// </summary>
	[Serializable]
	public abstract class ReportResource
	{
		private string id;

		protected ReportResource(string id)
		{
			this.id = id;
		}

		public string Id
		{
			get { return id; }
		}

		public abstract string MimeType { get; }

		public abstract byte[] Contents { get; }
	}
}

namespace OBSAVEL.Reporting
{
	/// <summary>
	/// An output format that renders HTML with links to separately served resources.
	/// </summary>
	public interface IHtmlOutputFormat
	{
		/// <summary>
		/// URL prefix that the resource ids are appended to.
		/// </summary>
		string ResourceUrl { get; set; }

		string LinkTarget { get; set; }
	}
}

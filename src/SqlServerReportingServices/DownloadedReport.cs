namespace OBSAVEL.Reporting.SqlServerReportingServices
{
    /// <summary>
    /// Represents a RDL file that has been downloaded from the reporting service (see <see cref="ReportingServiceAdapter.DownloadReport"/>)
    /// </summary>
	public struct DownloadedReport
	{
		/// <summary>
		/// As a struct, the default value has a null name and null data.
		/// </summary>
		string name;
		byte[] data;

        /// <summary>
        /// Create a new <see cref="DownloadedReport"/>
        /// </summary>
        /// <param name="name">Name of the downloaded RDL</param>
        /// <param name="data">Contents of the downloaded RDL file</param>
		public DownloadedReport(string name, byte[] data)
		{
			this.name = name;
			// The array is stored as passed, not copied, so later changes by the caller show
			// through Data.
			this.data = data;
		}
        /// <summary>
        /// Name of the downloaded RDL file, not including the extension.  To get the
        /// name of the download file, you can call <see cref="ToString"/>.
        /// </summary>
		public string Name
		{
			get { return name; }
		}
        /// <summary>
        /// Contents of the downloaded RDL file.
        /// </summary>
		public byte[] Data
		{
			get { return data; }
		}

        /// <summary>
        /// The file name of the downloaded RDL, including the extension
        /// </summary>
        /// <returns>Name of the file</returns>
		public override string ToString()
		{
			// Appends ".rdl" to Name, e.g. "Sales" gives "Sales.rdl"; a null name gives ".rdl".
			return string.Format("{0}.rdl", name);
		}
	}
}

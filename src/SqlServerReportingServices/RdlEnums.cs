namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	// The names are written into the RDL with ToString, so each must be RDL's own text.

	/// <summary>
	/// The Direction of a SortBy.
	/// </summary>
	public enum RdlSortDirection
	{
		Ascending,
		Descending
	}

	/// <summary>
	/// The DataType of a report parameter.
	/// </summary>
	public enum RdlDataType
	{
		String,
		Boolean,
		Integer,
		Float,
		DateTime
	}

	/// <summary>
	/// The TextAlign of a style.
	/// </summary>
	public enum RdlTextAlign
	{
		General,
		Left,
		Center,
		Right
	}

	/// <summary>
	/// A boolean that may also be left to the server, as in UsedInQuery.
	/// </summary>
	public enum RdlAutoBoolean
	{
		Auto,
		True,
		False
	}
}

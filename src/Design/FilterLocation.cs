namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// The clause a filter goes into: where (before grouping) or having (after grouping).
	/// </summary>
	public enum FilterLocation
	{
		WhereClause,
		HavingClause
	}
}

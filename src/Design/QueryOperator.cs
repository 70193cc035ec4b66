namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Joins the terms of a where-clause group. And comes first, so a new group joins with and.
	/// </summary>
	public enum QueryOperator
	{
		And,
		Or
	}
}

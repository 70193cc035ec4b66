namespace OBSAVEL.Reporting.WebUI
{
	/// <summary>
	/// Where the editor puts a button column; parsed by name from the configuration.
	/// </summary>
	public enum ColumnLocation
	{
		Default,
		First,
		Last
	}
}

namespace OBSAVEL.Reporting.WebUI
{
	/// <summary>
	/// How the editor offers new columns: the add-column template or the picker dialog.
	/// </summary>
	public enum ColumnSelectionMethod
	{
		Default,
		Picker
	}
}

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// HTML rendering extensions: HTML3.2, HTML4.0 and HTML5 (see SqlHtmlOutputFormat).
	/// </summary>
	public enum HtmlVersion
	{
		HTML32,
		HTML40,
		HTML50
	}
}

namespace OBSAVEL.Reporting
{
	/// <summary>
	/// A published report that can be rendered.
	/// </summary>
	public interface IReport
	{
		string Id { get; }

		ReportParameterList Parameters { get; }

		OutputFormatList SupportedFormats { get; }

		RenderedReport Render(OutputFormat format);

		/// <summary>
		/// Reloads the parameter definitions, using the current values as dependencies.
		/// </summary>
		void RefreshParameters();

		/// <summary>
		/// Removes the report from the server.
		/// </summary>
		void Delete();
	}
}

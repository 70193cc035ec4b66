/*
 * Selects the "ASPPT" rendering extension and adds no settings of its own.
 */
using System;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	[Serializable]
	public class SqlPowerPointOutputFormat : SqlOutputFormat
	{
		public SqlPowerPointOutputFormat(string name) : base(name, "ASPPT")
		{
			
		}
	}
}

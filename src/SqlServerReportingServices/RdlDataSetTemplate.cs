/*
 * Prototype for data sets. The constructor strips query parameters and fields from the template
 * once, so every clone starts with none. Clones get only the parameters and fields that the
 * RdlDataSet constructor or later AddParameter and AddField calls add. Both Create overloads then
 * give the clone a fresh unique name, replacing any name it carried.
 */
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlDataSetTemplate : RdlElementTemplate
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlDataSetTemplate"/> class.
		/// </summary>
		public RdlDataSetTemplate(RdlReport report, XmlElement el) : base(report, el)
		{
			RemoveElements("sql:Query/sql:QueryParameters");
			RemoveElements("sql:Fields");
		}
		
		//--------------------------------------------------------------------------
		public RdlDataSet Create()
		{
			RdlDataSet ds;
			
			ds = new RdlDataSet(Report, CreateElement());
			ds.Name = Report.GetUniqueName();
			
            return ds;
        }
		
		//--------------------------------------------------------------------------
		public RdlDataSet Create(RdlDataSource datasource, OBSAVEL.Reporting.Design.QueryBuilder query)
        {
			RdlDataSet ds;
			
			ds = new RdlDataSet(Report, CreateElement(), datasource, query);
			ds.Name = Report.GetUniqueName();
			
            return ds;
        }
	}
}

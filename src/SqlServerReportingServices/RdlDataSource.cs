/*
 * Wraps a named data source element. Its DataSourceReference text is read and written as is, and
 * RdlDataSet copies its Name when linking a query.
 */
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
    public class RdlDataSource : RdlElementWithName
    {
        public RdlDataSource(RdlReport report, System.Xml.XmlElement el) : base(report, el)
        {
        }
        
        //--------------------------------------------------------------------------
        public string DataSourceReference
        {
            get { return GetValue("sql:DataSourceReference"); }
            set { SetValue("sql:DataSourceReference", value); }
        }
    }
}

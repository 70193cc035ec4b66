/*
 * Wraps one sort key: the expression to sort on and its direction. The table, table group and
 * chart grouping wrappers create it through their AddSortBy, which sets both properties right
 * after appending the SortBy element.
 */
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlSortBy : RdlElement
	{		
		public RdlSortBy(RdlReport report, XmlElement sortByEl) : base(report, sortByEl)
        {
        }
        
        //--------------------------------------------------------------------------
        public string Expression
        {
            get { return GetValue("sql:SortExpression"); }
            set { SetValue("sql:SortExpression", value); }
         }
         
        //--------------------------------------------------------------------------
        public RdlSortDirection Direction
        {
            // A missing Direction reads as Ascending, as the report format takes it.
            get { return (RdlSortDirection)GetEnum("sql:Direction", RdlSortDirection.Ascending); }
            // Written through SetEnum, the counterpart of the GetEnum read above.
            set { SetEnum("sql:Direction", value); }
         }
	}
}

/*
 * Wraps a table column, exposing its width and the Hidden text under Visibility.
 */
using System.Web.UI.WebControls;
using OBSAVEL.Web.UI;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlTableColumn : RdlElement
	{		
		public RdlTableColumn(RdlReport report, XmlElement columnEl) : base(report, columnEl)
        {
        }
        
        //--------------------------------------------------------------------------
		public Unit Width
        {
        	// Unit.Empty is the default passed when the column has no Width element.
        	get { return GetUnit("sql:Width", Unit.Empty); }
        	set { SetUnit("sql:Width", value); }
        }
        
		//--------------------------------------------------------------------------
		public string Hidden
        {
        	// Hidden is kept as a string, so any text can be stored, not only true or false.
        	get { return GetValue("sql:Visibility/sql:Hidden"); }
        	set { SetValue("sql:Visibility/sql:Hidden", value); }
        }
	}
}

using System.Web.UI;
using System.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// Base for elements whose unique name is held in their own Name attribute.
	/// </summary>
	public class RdlElementWithName : RdlElement
    {
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlElementWithName"/> class.
		/// </summary>
		public RdlElementWithName(RdlReport report, XmlElement el) : base(report, el)
		{
		}
		
		//--------------------------------------------------------------------------
		/// <summary>
		/// The unique name of the element.
		/// </summary>
		public string Name
		{
			// Reads the attribute on this element itself, not on a nested report item.
			get { return GetValue("@Name"); }
			set { SetValue("@Name", value); }
		}
	}
}

// Stand-in for the maker's framework (OBSAVEL.Web.UI): the naming container whose fields write back to their objects.
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>Holds Fields; UpdateSource writes their posted values back to the objects they are bound to.</summary>
	public class Form : BaseControl, INamingContainer
	{
		public void UpdateSource(bool recursive)
		{
		}
	}
}

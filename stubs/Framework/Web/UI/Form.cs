// Stand-in for the maker's framework (OBSAVEL.Web.UI): the naming container whose fields write back to their objects.
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>Holds Fields (also inside grids); UpdateSource writes their posted values back to the objects they are bound to.</summary>
	public class Form : BaseControl, INamingContainer
	{
		/// <summary>Writes the values of the Fields within, also those inside nested naming containers (grid rows); callers pass true.</summary>
		public void UpdateSource(bool recursive)
		{
			UpdateSource(this);
		}

		static void UpdateSource(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				Field field = control as Field;
				if (field != null)
					field.UpdateSource();
				else
					UpdateSource(control);
			}
		}
	}
}

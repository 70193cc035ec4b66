// Stand-in for the maker's framework (OBSAVEL.Web.UI): an editor bound two ways to a property of the row's item.
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Web.UI
{
	/// <summary>An editor bound two ways to a property path of the data item it sits in.</summary>
	public class Field : BaseControl
	{
		public Field(string propertyPath)
		{
			PropertyPath = propertyPath;
		}

		public Field(PropertyReflector property)
		{
			Property = property;
		}

		public string PropertyPath { get; private set; }
		public PropertyReflector Property { get; private set; }
		public string Control { get; set; }
		public string Template { get; set; }
	}
}

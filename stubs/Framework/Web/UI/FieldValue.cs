// Stand-in for the maker's framework (OBSAVEL.Web.UI): shows the value of a property path of the row's item.
namespace OBSAVEL.Web.UI
{
	/// <summary>Shows the value of a property path of the data item it sits in.</summary>
	public class FieldValue : BaseControl
	{
		public FieldValue(string propertyPath)
		{
			PropertyPath = propertyPath;
		}

		public string PropertyPath { get; private set; }
	}
}

// Stand-in for the maker's framework (OBSAVEL.Collections): compares objects by the value of one property.
using System;
using System.Collections;
using System.ComponentModel;

namespace OBSAVEL.Collections
{
	/// <summary>Compares two objects of the given type by one property, ascending or descending.</summary>
	public class PropertyComparer : IComparer
	{
		readonly PropertyDescriptor property;
		readonly bool ascending;

		public PropertyComparer(Type type, string property, bool ascending)
		{
			this.property = TypeDescriptor.GetProperties(type)[property];
			if (this.property == null)
				throw new ArgumentException("Type " + type.FullName + " has no property " + property + ".", "property");
			this.ascending = ascending;
		}

		public int Compare(object x, object y)
		{
			int result = Comparer.Default.Compare(x == null ? null : property.GetValue(x), y == null ? null : property.GetValue(y));
			return ascending ? result : -result;
		}
	}
}

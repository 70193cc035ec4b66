// Stand-in for the maker's framework (OBSAVEL.ComponentModel): reads a property, or a dotted path of properties, of an object.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OBSAVEL.ComponentModel
{
	/// <summary>A property path such as "User.Id", resolved once and read on any object of the same type.</summary>
	public class PropertyReflector
	{
		readonly PropertyDescriptor[] steps;

		PropertyReflector(PropertyDescriptor[] steps)
		{
			this.steps = steps;
		}

		/// <summary>The type of the last property of the path.</summary>
		public Type Type
		{
			get { return steps[steps.Length - 1].PropertyType; }
		}

		/// <summary>The last property of the path (the one descriptor of a wrapped descriptor).</summary>
		public PropertyDescriptor Property
		{
			get { return steps[steps.Length - 1]; }
		}

		/// <summary>Resolves the path from the source object; null when a name of the path is unknown.</summary>
		public static PropertyReflector GetProperty(object source, string path)
		{
			if (source == null || String.IsNullOrEmpty(path))
				return null;
			string[] names = path.Split('.');
			List<PropertyDescriptor> steps = new List<PropertyDescriptor>();
			object current = source;
			Type type = source.GetType();
			for (int i = 0; i < names.Length; i++)
			{
				PropertyDescriptor step = (current != null ? TypeDescriptor.GetProperties(current) : TypeDescriptor.GetProperties(type)).Find(names[i].Trim(), true);
				if (step == null)
					return null;
				steps.Add(step);
				type = step.PropertyType;
				if (i < names.Length - 1)
					current = TryGetValue(step, current);
			}
			return new PropertyReflector(steps.ToArray());
		}

		/// <summary>Wraps one property descriptor.</summary>
		public static PropertyReflector GetProperty(PropertyDescriptor property)
		{
			return property == null ? null : new PropertyReflector(new PropertyDescriptor[] { property });
		}

		/// <summary>The value at the end of the path; null when a property on the way is null.</summary>
		public object GetValue(object source)
		{
			object current = source;
			foreach (PropertyDescriptor step in steps)
			{
				if (current == null)
					return null;
				current = step.GetValue(current);
			}
			return current;
		}

		static object TryGetValue(PropertyDescriptor property, object component)
		{
			if (component == null)
				return null;
			try
			{
				return property.GetValue(component);
			}
			catch (Exception)
			{
				// The rest of the path is then resolved from the declared types.
				return null;
			}
		}
	}
}

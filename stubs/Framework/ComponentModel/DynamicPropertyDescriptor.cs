// Stand-in for the maker's framework (OBSAVEL.ComponentModel): a property descriptor over an IDynamicPropertyInfo.
using System;
using System.ComponentModel;
using System.Globalization;

namespace OBSAVEL.ComponentModel
{
	/// <summary>Describes the property that an <see cref="IDynamicPropertyInfo"/> decides at run time.</summary>
	public class DynamicPropertyDescriptor : PropertyDescriptor
	{
		readonly IDynamicPropertyInfo info;

		public DynamicPropertyDescriptor(IDynamicPropertyInfo info)
			: base(info.Name, info.Attributes)
		{
			this.info = info;
		}

		/// <summary>The object that decides the property.</summary>
		public IDynamicPropertyInfo Info
		{
			get { return info; }
		}

		public override Type ComponentType { get { return info.ComponentType; } }
		public override bool IsReadOnly { get { return info.IsReadOnly; } }
		public override Type PropertyType { get { return info.PropertyType; } }

		/// <summary>Converts through the info's ConvertToString / ConvertFromString.</summary>
		public override TypeConverter Converter
		{
			get { return new InfoConverter(info); }
		}

		public override object GetValue(object component) { return info.GetValue(component); }
		public override void SetValue(object component, object value) { info.SetValue(component, value); }
		public override bool CanResetValue(object component) { return false; }
		public override void ResetValue(object component) { }
		public override bool ShouldSerializeValue(object component) { return false; }

		/// <summary>Strings to values and back through the info.</summary>
		class InfoConverter : TypeConverter
		{
			readonly IDynamicPropertyInfo info;

			public InfoConverter(IDynamicPropertyInfo info)
			{
				this.info = info;
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				return info.ConvertFromString((string)value);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				return info.ConvertToString(value);
			}
		}
	}
}

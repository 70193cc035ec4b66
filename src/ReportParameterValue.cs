/*
 * Pairs a report parameter's value with a display name. Its nested TypeConverter maps raw input
 * onto the parameter's valid values. Equality and hashing look only at the wrapped value.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace OBSAVEL.Reporting
{
	[Serializable]
	[TypeConverter(typeof(ReportParameterValue.Converter))]
	public class ReportParameterValue
	{
		private string name;
		private object value;

		public ReportParameterValue(object value)
		{
			this.value = value;
			// Without a separate name, the display name is the value's text; a null value leaves
			// the name null.
			if (value != null) name = value.ToString();
		}

		public ReportParameterValue(string name, object value)
		{
			this.name = name;
			this.value = value;
		}

		#region Properties

		public string Name
		{
			get {return name;}
		}

		public object Value
		{
			get {return value;}
		}
		#endregion

		#region Method Overrides
		public override string ToString()
		{
			return Name;
		}
		
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			// Name is ignored, so equal values with different names compare equal. obj must be a
			// ReportParameterValue, or the cast throws.
			return object.Equals(value, ((ReportParameterValue)obj).value);
		}
		
		public override int GetHashCode()
		{
			if (value == null) return 0;
			return value.GetHashCode();
		}
		#endregion

		public class Converter : TypeConverter
		{
			/// <summary>
			/// Only the second constructor sets this, and every override below reads it.
			/// </summary>
			private IReportParameter parameter;
			
			public Converter()
			{
			}

			public Converter(IReportParameter parameter)
			{
				this.parameter = parameter;
			}

			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				// Multi-valued: an existing list passes through unchanged, any other enumerable is
				// rebuilt by looking up each element in ValidValues, and anything else yields
				// null.
				if (parameter.IsMultiValued)
				{
					if (value is ReportParameterValueList) return value;
					if (value is System.Collections.IEnumerable)
					{
						ReportParameterValueList values = new ReportParameterValueList();
						foreach (object v in (System.Collections.IEnumerable)value) values.Add(parameter.ValidValues[v]);
						return values;
					}
					return null;
				}
				else
				{
					// Single-valued: when valid values exist the lookup result is returned;
					// otherwise the raw value is wrapped and named by its text.
					if (parameter.ValidValues.Count > 0) return parameter.ValidValues[value];
					return new ReportParameterValue(value.ToString(), value);
				}
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				// only convert to string, and parameter should always have a ValidValue object for the given value if in design 
				if (destinationType == typeof(string))
				{
					// Returns the wrapped value's text, not its display name.
					if (value is ReportParameterValue)
						return Convert.ToString(((ReportParameterValue)value).Value);
					else
						return value.ToString();
				}
				return null;
			}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return new StandardValuesCollection(parameter.ValidValues);
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return parameter.ValidValues.Count > 0;
			}
		}
	}
}

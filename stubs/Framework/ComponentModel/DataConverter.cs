// Stand-in for the maker's framework (OBSAVEL.ComponentModel): the "null" values of value types and the type converters of data types.
using System;
using System.ComponentModel;
using System.Globalization;

namespace OBSAVEL.ComponentModel
{
	/// <summary>Null values for fields that cannot hold null, and converters that turn empty text into null.</summary>
	public static class DataConverter
	{
		public static readonly Guid GuidNull = Guid.Empty;
		public static readonly string StringNull = null;

		/// <summary>True for null, DBNull, the empty string, GuidNull, '\0' and Int32.MinValue.</summary>
		public static bool IsNull(object value)
		{
			if (value == null || value is DBNull)
				return true;
			if (value is string)
				return ((string) value).Length == 0;
			if (value is Guid)
				return (Guid) value == GuidNull;
			if (value is char)
				return (char) value == '\0';
			if (value is int)
				return (int) value == Int32.MinValue;
			return false;
		}

		public static TypeConverter GetConverter(Type type)
		{
			return new ValueConverter(type, null);
		}

		/// <summary>Writes values through the formatter; reads them back with the type's own converter.</summary>
		public static TypeConverter GetConverter(Type type, Formatter formatter)
		{
			return new ValueConverter(type, formatter);
		}

		/// <summary>The type's converter, with null for empty text and an optional formatter for output.</summary>
		class ValueConverter : TypeConverter
		{
			readonly Type type;
			readonly TypeConverter inner;
			readonly Formatter formatter;

			public ValueConverter(Type type, Formatter formatter)
			{
				this.type = type;
				this.inner = TypeDescriptor.GetConverter(type);
				this.formatter = formatter;
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				if (value == null)
					return null;
				string text = value as string;
				if (text == null)
					return inner.ConvertFrom(context, culture, value);
				text = text.Trim();
				if (text.Length == 0)
					return null;
				try
				{
					return inner.ConvertFrom(context, culture, text);
				}
				catch (Exception) when (IsNumber(type))
				{
					// Formatted numbers such as "$1,234.50" are read back with any number style.
					decimal number = Decimal.Parse(text, NumberStyles.Any, culture ?? CultureInfo.CurrentCulture);
					return Convert.ChangeType(number, type, culture ?? CultureInfo.CurrentCulture);
				}
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(string))
				{
					if (IsNull(value))
						return "";
					if (formatter != null)
						return formatter.Format(value);
				}
				return inner.ConvertTo(context, culture, value, destinationType);
			}

			static bool IsNumber(Type type)
			{
				switch (Type.GetTypeCode(type))
				{
					case TypeCode.Byte: case TypeCode.Int16: case TypeCode.Int32: case TypeCode.Int64:
					case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
						return true;
					default:
						return false;
				}
			}
		}
	}
}

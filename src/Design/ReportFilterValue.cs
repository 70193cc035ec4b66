/*
 * Represents one value of a report filter column. The value is kept as a string expression and
 * persisted through ReportFilterValueData. Value converts between that string and a typed object
 * using the column data type's converter, except for dynamic values, which stay raw.
 * DisplayExpression caches a label, which is cleared whenever ValueExpression changes. The
 * ICustomTypeDescriptor members give designers per-data-type property descriptors, so Value is
 * typed, formatted and validated for its column.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using OBSAVEL;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design.Data;

namespace OBSAVEL.Reporting.Design
{
	[Serializable]
	[Generated(KeepComments=true)]
	public class ReportFilterValue : GuidBusinessObject, ICustomTypeDescriptor
	{
		/// <summary>
		/// Shared by all instances and keyed by data type name, so filter values whose columns
		/// share a data type reuse one descriptor collection.
		/// </summary>
		private static Hashtable properties = new Hashtable();

		#region Fields

		/// <summary>
		/// The field corresponding to the ValueExpression property.
		/// </summary>
		[Generated(KeepComments=true)]
		private string valueExpression;

		/// <summary>
		/// The field corresponding to the Filter property.
		/// </summary>
		[Generated(KeepComments=true)]
		private ReportFilterColumn filter;

		/// <summary>
		/// The field corresponding to the IsDynamic property.
		/// </summary>
		[Generated]
		private bool isDynamic;

		/// <summary>
		/// Cached label; null means the next DisplayExpression read recomputes it.
		/// </summary>
		private string displayExpression;
		#endregion

		#region Constructors
		private ReportFilterValue()
		{
		}

		/// <summary>
		/// Initializes a new ReportFilterValue with the specified parent.
		/// </summary>
		/// <param name="filter">The parent for the new ReportFilterValue.</param>
		[Generated(KeepComments=true)]
		public ReportFilterValue(ReportFilterColumn filter)
		{
			// The expression starts as an empty string rather than null.
			this.filter = filter;
			valueExpression = "";
		}

		/// <summary>
		/// Initializes an instance of <see cref="ReportFilterValue" /> with the specified <see cref="Guid" />.
		/// </summary>
		[Generated(KeepComments=true)]
		public ReportFilterValue(Guid id) : base(id)
		{
		}

		/// <summary>
		/// Shows the cached label, so a column with allowed values shows the matching allowed
		/// value's name instead of the raw expression.
		/// </summary>
		public override string ToString()
		{
			return DisplayExpression;
		}

		#endregion

		#region ModelObject Overrides


		/// <summary>
		/// Gets or sets the value of the IsDynamic field.
		/// </summary>
		[Generated]
		public bool IsDynamic
		{
			get
			{
				this.OnPropertyGet();
				return this.isDynamic;
			}
			set
			{
				// Stores whatever OnPropertySet returns, not necessarily the value passed in.
				this.isDynamic = (bool) this.OnPropertySet("IsDynamic", value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the ValueExpression field.
		/// </summary>
		[Required, Length(100)]
		[Generated(KeepComments=true)]
		public string ValueExpression
		{
			get
			{
				this.OnPropertyGet();
				return this.valueExpression;
			}
			set
			{
				// Only a real change clears the cached label and asks the parent filter to
				// recalculate its label, so assigning the same string does no extra work.
				if (this.valueExpression != value)
				{
					this.valueExpression = (string) this.OnPropertySet("ValueExpression", value);
					displayExpression = null;
					Filter.CalculateFilterLabel();
				}
			}

		}
		public string DisplayExpression
		{
			get
			{
				// Computed lazily: if the column has allowed values and one is keyed by this
				// expression, its Name is used, otherwise the expression itself; e.g. expression
				// "3" with an allowed value named "Open" under key "3" displays "Open".
				if (displayExpression == null)
					if (Filter.Column.HasAllowedValues && valueExpression != null && Filter.AllowedValues[valueExpression] != null)
						displayExpression = Filter.AllowedValues[valueExpression].Name;
					else
						displayExpression = valueExpression;
				return displayExpression;
			}
			set
			{
				displayExpression = value;
			}
		}
		public object Value
		{
			get
			{
				// Dynamic values come back as the raw expression; others are parsed from the
				// string by the column data type's converter.
				return IsDynamic ? ValueExpression : Filter.Column.DataType.Converter.ConvertFromString(ValueExpression);
			}
			set
			{
				// Both branches go through ValueExpression, so the cached label is reset and the
				// filter label recalculated.
				if (IsDynamic)
					ValueExpression = value.ToString();
				else
					ValueExpression = Filter.Column.DataType.Converter.ConvertToString(value);
			}
        }

		/// <summary>
		/// Gets or sets the value of the Filter field.
		/// </summary>
		[Owner,Generated(KeepComments=true)]
		public ReportFilterColumn Filter
		{
			get
			{
				this.OnPropertyGet();
				return this.filter;
			}
			set
			{
				this.filter = value;
				this.filter = (ReportFilterColumn) this.OnPropertySet("Filter", value);
			}
		}
		#endregion

		#region Transaction
		[Generated(KeepComments=true)]
		protected override ITransactionProvider Transaction
		{
			get
			{
				return ReportFilterValueData.Transaction;
			}
		}
		#endregion

		#region ICustomTypeDescriptor Members
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			// Without a parent filter there is no data type to describe.
			if (Filter == null)
				return null;

			PropertyDescriptorCollection descriptors = (PropertyDescriptorCollection)properties[Filter.Column.DataType.Name];
			if (descriptors == null)
			{ 
				descriptors = new PropertyDescriptorCollection(null);
				// The true argument reads the plain reflected properties, bypassing this custom
				// descriptor; only Value gets the data-type-aware wrapper.
				foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this, true))
				{
					if (descriptor.Name == "Value")
						descriptors.Add(new FilterValuePropertyDescriptor(descriptor, Filter.Column.DataType));
					else
						descriptors.Add(new ComponentPropertyDescriptor(descriptor));
				}
				properties[Filter.Column.DataType.Name] = descriptors;
			}
			return descriptors;
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			if (Filter == null)
				return null;

			return TypeDescriptor.GetClassName(this, true) + ":" + Filter.Column.DataType.Name;
		}

		/// <summary>
		/// Presents Value with the data type's own type and converter, and adds length, required
		/// and, when a formatter exists, format attributes.
		/// </summary>
		internal class FilterValuePropertyDescriptor : ComponentPropertyDescriptor
		{
			ReportSchemaDataType dataType;

			public FilterValuePropertyDescriptor(PropertyDescriptor property, ReportSchemaDataType dataType) : base(property)
			{
				this.dataType = dataType;
				System.Collections.Generic.List<Attribute> list = new System.Collections.Generic.List<Attribute>(AttributeArray);
				list.Add(new LengthAttribute(100));
				list.Add(new RequiredAttribute());
				if (dataType.Formatter != null)
					list.Add(new FormatAttribute(dataType.Formatter));
				AttributeArray = list.ToArray();
			}
			
			public override Type PropertyType
			{
				get
				{
					return dataType.Type;
				}
			}

			public override TypeConverter Converter
			{
				get
				{
					return dataType.Converter;
				}
			}
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// Gets an instance of ReportFilterValue by identifier.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>The <see cref="ReportFilterValue">ReportFilterValue</see> with the specified identifier, if it exists.</returns>
		[Generated(KeepComments=true)]
		public static ReportFilterValue GetInstance(string id)
		{
			return (ReportFilterValue) GetInstance(typeof(ReportFilterValue), id);
		}

		/// <summary>
		/// Gets an instance of ReportFilterValue.
		/// </summary>
		[Generated(KeepComments=true)]
		public static ReportFilterValue GetInstance(Guid id)
		{
			return (ReportFilterValue) GetInstance(typeof(ReportFilterValue), id);
		}
		#endregion
	
		#region CRUD Operations
		[Generated(KeepComments=true)]
		protected override void OnInit(IDataRecord data)
		{
			// The parent filter column is resolved from its stored guid.
			valueExpression = data.GetString(data.GetOrdinal("valueExpression"));
			filter = ReportFilterColumn.GetInstance(data.GetGuid(data.GetOrdinal("filterColumn")));
			isDynamic = data.GetBoolean(data.GetOrdinal("isDynamic"));
		}

		[Generated(KeepComments=true)]
		protected override IDataReader GetData(BusinessObject.IdentifierList ids)
		{
			return ReportFilterValueData.GetRecords(ids);
		}
		
		[Generated(KeepComments=true)]
		protected override void OnInsert()
		{
			// The new id comes from the data layer; a missing parent is written as
			// DataConverter.GuidNull.
			this.Id = ReportFilterValueData.InsertRecord(this.valueExpression, Filter == null ? DataConverter.GuidNull : this.Filter.Id, isDynamic);
		}

		[Generated(KeepComments=true)]
		protected override void OnUpdate()
		{
			ReportFilterValueData.UpdateRecord(this.Id, this.valueExpression, filter == null ? DataConverter.GuidNull : this.filter.Id, isDynamic);
		}

		[Generated(KeepComments=true)]
		protected override void OnDelete()
		{
			ReportFilterValueData.DeleteRecord(this.Id );
		}
		#endregion
	}
}

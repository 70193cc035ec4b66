/*
 * ReportTable holds the columns that one report type table contributes to a report, split into six
 * role lists: select, filter, parameter, group, column-group and order. It also holds its own
 * copies of parameter values. The available-column lists are built lazily from the report's
 * per-role available lists, keeping only columns of this table. A change to one of this table's
 * parameter value expressions is pushed to every column in all six lists. The builder's
 * parameter-changed notification is switched off while that happens. After deserialization, the
 * change handler is attached again to each parameter value.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Represents a table or a 'table instance'. A table instance is a version of a report table that
	/// uses different parameter values for 1 or more of it's columns.
	/// </summary>
	[Serializable]
	public class ReportTable : IDeserializationCallback
	{
		/// <summary>
		/// The builder is only used to switch its column-parameter notification off and on during
		/// propagation; report supplies the per-role available columns.
		/// </summary>
		ReportTableBuilder builder;
		Report report;
		ReportTypeTable table;

		/// <summary>
		/// These six lists are the columns chosen for this table in each role; GetList picks among
		/// them by column class.
		/// </summary>
		ReportSelectColumnList		selectColumns;
		ReportFilterColumnList		filterColumns;
		ReportParameterColumnList	parameterColumns;
		ReportGroupColumnList		groupColumns;
		ReportColumnGroupColumnList	columnGroupColumns;
		ReportOrderColumnList		orderColumns;

		/// <summary>
		/// These lists are marked NonSerialized, so they are null after deserialization. Together
		/// with availableColumnsCreated coming back false, this makes the next read rebuild them.
		/// </summary>
		[NonSerialized]
		ReportTypeColumnList		selectAvailableColumns;
		[NonSerialized]
		ReportTypeColumnList		filterAvailableColumns;
		[NonSerialized]
		ReportTypeColumnList		parameterAvailableColumns;
		[NonSerialized]
		ReportTypeColumnList		groupAvailableColumns;
		[NonSerialized]
		ReportTypeColumnList		orderAvailableColumns;
		[NonSerialized]
		ReportTypeColumnList		columnGroupAvailableColumns;

		/// <summary>
		/// The lists are created once, in the constructor; the role properties return these same
		/// instances, never new ones.
		/// </summary>
		private void ConstructLists()
		{
			this.selectColumns = new ReportSelectColumnList();
			this.filterColumns = new ReportFilterColumnList();
			this.parameterColumns = new ReportParameterColumnList();
			this.groupColumns = new ReportGroupColumnList();
			this.orderColumns = new ReportOrderColumnList();
			this.columnGroupColumns = new ReportColumnGroupColumnList();
		}

		/// <summary>
		/// A deserialized instance does not run this initializer, but the field's default is also
		/// false, so EnsureAvailableColumns still rebuilds.
		/// </summary>
		[NonSerialized]
		bool availableColumnsCreated = false;

		/// <summary>
		/// This flag guards the parameter-change handler against running again while it is copying
		/// a value into the columns.
		/// </summary>
		bool								updatingParameters = false;

		/// <summary>
		/// These are this table's own parameter values. QualifiedName and IsInTable read them to
		/// tell this instance apart from other instances of the same type table.
		/// </summary>
		ReportColumnParameterValueList	parameterValues = new ReportColumnParameterValueList();

		/// <summary>
		/// The caller's parameters list is not kept. Each value is rebuilt here, so later edits to
		/// this table's values leave the caller's objects untouched.
		/// </summary>
		internal ReportTable(ReportTableBuilder builder, Report report, ReportTypeTable table, ReportColumnParameterValueList parameters)
		{
			// create the lists
			this.ConstructLists();

			// store the values
			this.builder = builder;
			this.report = report;
			this.table = table;

			// make a copy and hook up events
			foreach ( ReportColumnParameterValue value in parameters )
			{
				// The new value shares the Parameter object, and IsInTable and CopyParameterValues
				// rely on that when they compare parameters by reference.
				ReportColumnParameterValue x = new ReportColumnParameterValue(value.Parameter);
				x.ValueExpression = value.ValueExpression;
				// The handler is attached before Add, so every value in ParameterValues is watched
				// from the start.
				x.Events.BeforePropertySet += new PropertySetEventHandler(this.ReportTableParameterValue_BeforePropertySet);
				this.ParameterValues.Add(x);
			}
		}

		/// <summary>
		/// Filtering keeps the report's order and drops columns whose Table is not this instance's
		/// Table. For example, a report list of A.x, B.y, A.z gives A.x, A.z for table A.
		/// </summary>
		private void BuildAvailableList(ReportTypeColumnList list, ReportTypeColumnList availableList)
		{
			foreach ( ReportTypeColumn column in availableList )
				if (column.Table == this.Table)
					list.Add(column);
		}

		/// <summary>
		/// Each of the six Available properties calls this first, so all six lists are built
		/// together on the first read of any of them. Later reads return the same lists, even if
		/// the report's available columns change afterwards.
		/// </summary>
		private void EnsureAvailableColumns()
		{
			if (! this.availableColumnsCreated)
			{
				this.selectAvailableColumns = new ReportTypeColumnList();
				this.filterAvailableColumns = new ReportTypeColumnList();
				this.parameterAvailableColumns = new ReportTypeColumnList();
				this.groupAvailableColumns = new ReportTypeColumnList();
				this.orderAvailableColumns = new ReportTypeColumnList();
				this.columnGroupAvailableColumns = new ReportTypeColumnList();

				this.BuildAvailableList(this.selectAvailableColumns, report.SelectColumns.AvailableColumns);
				this.BuildAvailableList(this.groupAvailableColumns, report.GroupColumns.AvailableColumns);
				this.BuildAvailableList(this.filterAvailableColumns, report.FilterColumns.AvailableColumns);
				this.BuildAvailableList(this.orderAvailableColumns, report.OrderColumns.AvailableColumns);
				this.BuildAvailableList(this.parameterAvailableColumns, report.ParameterColumns.AvailableColumns);
				this.BuildAvailableList(this.columnGroupAvailableColumns, report.ColumnGroupColumns.AvailableColumns);

				this.availableColumnsCreated = true;
			}
		}

		public Report Report
		{
			get { return this.report; }
		}

		/// <summary>
		/// Each parameter display expression is followed by a space, then the table name. For
		/// example, values "2001" and "East" on table Sales give "2001 East Sales"; with no values
		/// the result is just "Sales".
		/// </summary>
		public string QualifiedName
		{
			get
			{
				if (this.ParameterValues.Count == 0)
					return Table.Name;
				else
				{
					string s = "";

					foreach ( ReportColumnParameterValue value in this.ParameterValues )
						s += value.DisplayExpression + " ";

					return s + Table.Name;
				}
			}
		}

		#region Collections

		public ReportTypeTable Table
		{
			get { return this.table; }
			set { this.table = value; }
		}

		public ReportColumnParameterValueList ParameterValues
		{
			get { return this.parameterValues; }
		}

		public ReportSelectColumnList SelectColumns
		{
			get { return this.selectColumns; }
		}

		public ReportTypeColumnList SelectAvailableColumns
		{
			get
			{
				this.EnsureAvailableColumns();
				return this.selectAvailableColumns;
			}
		}
	
		public ReportFilterColumnList FilterColumns
		{
			get { return this.filterColumns; }
		}

		public ReportTypeColumnList FilterAvailableColumns
		{
			get
			{
				this.EnsureAvailableColumns();
				return this.filterAvailableColumns;
			}
		}

		public ReportParameterColumnList ParameterColumns
		{
			get { return this.parameterColumns; }
		}

		public ReportTypeColumnList ParameterAvailableColumns
		{
			get
			{
				this.EnsureAvailableColumns();
				return this.parameterAvailableColumns;
			}
		}

		public ReportGroupColumnList GroupColumns
		{
			get { return this.groupColumns; }
		}

		public ReportTypeColumnList GroupAvailableColumns
		{
			get
			{
				this.EnsureAvailableColumns();
				return this.groupAvailableColumns;
			}
		}

		public ReportColumnGroupColumnList		ColumnGroupColumns
		{
			get { return this.columnGroupColumns; }
		}

		public ReportTypeColumnList ColumnGroupAvailableColumns
		{
			get 
			{ 
				this.EnsureAvailableColumns();
				return this.columnGroupAvailableColumns;
			}
		}

		public ReportOrderColumnList OrderColumns
		{
			get { return this.orderColumns; }
		}

		public ReportTypeColumnList OrderAvailableColumns
		{
			get
			{
				this.EnsureAvailableColumns();
				return this.orderAvailableColumns;
			}
		}
		#endregion

		/// <summary>
		/// Determines if the specified ReportColumn is contained within this table.
		/// </summary>
		/// <param name="column">The ReportColumn to check.</param>
		/// <returns>True if the specified ReportColumn is contained within this table.</returns>
		public bool IsInTable(ReportColumn column)
		{
			// A column belongs here only if it is on the same table and every parameter value of
			// this table has a match among the column's values. A match is a value of the same
			// parameter that is either null as well or the same text with case ignored. A table
			// with no parameter values accepts every column of the table.
			if (this.Table != column.Table)
				return false;
			else
			{
				foreach ( ReportColumnParameterValue parameter in this.ParameterValues )
				{
					bool found = false;
					
					// look within the column for a parameter matching this one
					foreach ( ReportColumnParameterValue columnParameter in column.ParameterValues )
						if (
							columnParameter.Parameter == parameter.Parameter &&
							(
								(DataConverter.IsNull(columnParameter.ValueExpression) && DataConverter.IsNull(parameter.ValueExpression))
								|| 
								(string.Compare(columnParameter.ValueExpression, parameter.ValueExpression, true) == 0)
							)
						)
						{
							found = true;
							break;
						}

					// if the specified column doesn't have the parameter then we aren't in this table
					if (! found)
						return false;
				}

				return true;
			}
		}

		/// <summary>
		/// The match is on the exact runtime type, so any type other than the six listed, including
		/// a subclass of one of them, throws InvalidOperationException.
		/// </summary>
		internal ReportColumnList GetList(Type columnType)
		{
			if (columnType == typeof(ReportSelectColumn))
				return this.SelectColumns;
			else if (columnType == typeof(ReportFilterColumn))
				return this.FilterColumns;
			else if (columnType == typeof(ReportParameterColumn))
				return this.ParameterColumns;
			else if (columnType == typeof(ReportGroupColumn))
				return this.GroupColumns;
			else if (columnType == typeof(ReportOrderColumn))
				return this.OrderColumns;
			else if (columnType == typeof(ReportColumnGroupColumn))
				return this.ColumnGroupColumns;
			else
				throw new InvalidOperationException("Unexpected ReportColumn type:" + columnType);
		}

		/// <summary>
		/// This runs before a table-level parameter value's property is set.
		/// </summary>
		private void ReportTableParameterValue_BeforePropertySet(object sender, PropertySetEventArgs args)
		{
			ReportColumnParameterValue value = (ReportColumnParameterValue) sender;

			// Only a ValueExpression change to a different text is acted on. Setting the same
			// value, or setting another property, does nothing here.
			if (args.Property.Name == "ValueExpression" && args.Value.ToString() != value.ValueExpression)
			{
				// A nested call made while the columns are being updated returns at once, which
				// stops the propagation from recursing.
				if (this.updatingParameters)
					return;

				this.updatingParameters = true;

				// prevent the OnColumnParameterChanged event from being called repeatedly
				this.builder.EnableOnColumnParameterChanged = false;
				
				// The finally block restores both the flag and the builder notification even if a
				// copy throws, so a failed change does not leave notifications off.
				try
				{
					string newValue = (string) args.Value;

					// All six role lists get the new expression, so every column of this table
					// ends up with the same value for that parameter as the table.
					this.CopyParameterValues(this.SelectColumns, value, newValue);
					this.CopyParameterValues(this.FilterColumns, value, newValue);
					this.CopyParameterValues(this.OrderColumns, value, newValue);
					this.CopyParameterValues(this.GroupColumns, value, newValue);
					this.CopyParameterValues(this.ColumnGroupColumns, value, newValue);
					this.CopyParameterValues(this.ParameterColumns, value, newValue);
				}
				finally
				{
					this.updatingParameters = false;
					this.builder.EnableOnColumnParameterChanged = true;
				}
			}
		}

		/// <summary>
		/// Any column value whose Parameter is the same object as the changed one is overwritten;
		/// values of other parameters are left as they are.
		/// </summary>
		private void CopyParameterValues(ReportColumnList list, ReportColumnParameterValue parameter, string valueExpression)
		{
			// The loop runs over a snapshot of the list, so if setting a value changes the list,
			// the enumeration is not broken.
			foreach ( ReportColumn column in new ArrayList(list) )
			{
				foreach ( ReportColumnParameterValue columnParameter in column.ParameterValues )
				{
					if (columnParameter.Parameter == parameter.Parameter)
					{
						columnParameter.ValueExpression = valueExpression;
					}
				}
			}
		}

		#region IDeserialization implementation

		/// <summary>
		/// The handlers are attached again to every deserialized parameter value, so a change still
		/// propagates to the columns as it does after construction.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			foreach ( ReportColumnParameterValue value in this.ParameterValues )
					value.Events.BeforePropertySet += new PropertySetEventHandler(this.ReportTableParameterValue_BeforePropertySet);
		}
		#endregion
	}
}

using System;
using System.Data;
using OBSAVEL;
using OBSAVEL.Reporting.Design.Data;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Reporting.Design {
	/// <summary><p>Represents a data element in a report.</p></summary>
	[Serializable]
	[Generated(KeepComments=true)]
	[TypeId]
	[InheritanceScheme]
	public class ReportColumn : GuidBusinessObject {
		[Generated(KeepComments=true)]
		private int sequence;

		[Generated(KeepComments=true)]
		private Report report;

		[Generated(KeepComments=true)]
		private ReportColumnType type;

		[Generated(KeepComments=true)]
		private ReportSchemaColumn column;

		[Generated(KeepComments=true)]
		private ReportTypeTable table;

		[NonSerialized]
		private AllowedValuesInfo allowedValues;

		[Generated(KeepComments=true, KeepAttributes=true)]
		[Clone(IsNew=true, Fields=true)]
		private ReportColumnParameterValueList parameterValues = new ReportColumnParameterValueList(new ListLoader(ReportColumnParameterValueData.GetRecordsByReportColumn), "Column");

		/// <summary>
		/// Initializes an instance of the <see cref="ReportColumn"/> class.
		/// </summary>
		/// <remarks>
		/// This constructor is <b>strictly</b> for use by methods in the 
		/// framework.  It is available to allow you to inherit from this 
		/// class for the purpose of extending its functionality.  <b>Never</b> 
		/// use this constructor to construct instances of this class.  Use 
		/// the various GetInstance methods instead.
		/// </remarks>
		protected ReportColumn() : base() {
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ReportColumn"/> class.
		/// </summary>
		/// <remarks>
		/// This constructor is <b>strictly</b> for use by the framework.  It is 
		/// available to allow you to subclass this class for the purpose of 
		/// extending its functionality.  <b>Never</b> use this constructor to 
		/// construct instances of this class.  Use the various GetInstance 
		/// methods instead.
		/// </remarks>
		/// <param name="report">An instance of <see cref="OBSAVEL.Reporting.Design.Report"/> that will own this collection.</param>
		/// <param name="column">The column in the table to use.</param>
		/// <param name="type">The type of column.</param>
		protected ReportColumn(Report report, ReportTypeColumn column, ReportColumnType type) : base() {
			this.report = report;
			// Only the schema column and its table are kept. The ReportTypeColumn itself is not
			// stored.
			this.column = column.SchemaColumn;
			this.table = column.Table;
			this.type = type;

			// One parameter value is created for every parameter that the source table's schema
			// defines, in schema order. QualifiedName and InSameTable rely on this list.
			foreach (ReportSchemaTableParameter p in column.Table.SchemaTable.Parameters) {
				this.ParameterValues.Add(new ReportColumnParameterValue(this, p));
			}
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ReportColumn"/> class.
		/// </summary>
		/// <remarks>
		/// This constructor is <b>strictly</b> for use by methods in the 
		/// framework.  It is available to allow you to inherit from this 
		/// class for the purpose of extending its functionality.  <b>Never</b> 
		/// use this constructor to construct instances of this class.  Use 
		/// the various GetInstance methods instead.
		/// </remarks>
		[Generated(KeepComments=true)]
		public ReportColumn(Guid id) : base(id) {
		}

		/// <summary><p>Gets/sets a value indicating if this instance is committable.</p></summary>
		/// <remarks><p>Committable means that changes to this instance can be committed to the database.  This value will
		/// indicate if it is valid for this instance to be deleted, inserted, or updated.</p></remarks>
		public bool IsCommittable {
			get {
				return base.IsCommittable;
			}

			set {
				base.IsCommittable = value;
			}
		}

		/// <summary>
		/// The name of the column, plus any parameter expressions.
		/// </summary>
		public virtual string Name { 
			get {
				return this.Column.Name;
			}
		}

		/// <summary>
		/// If the column or its type is overridden, this will return that value.  Otherwise it will return the full name.
		/// </summary>
		public virtual string Label {
			get {
				// The label always equals Name, and the setter discards its value. Subclasses may
				// override both.
				return this.Name;
			}
			set {
			}
		}

		/// <summary>
		/// The full name of the column, including its prefix.
		/// </summary>
		public string FullName {
			get {
				// When the table has no prefix, the name is used as is. With prefix "Ship To" and
				// name "City", the result is "Ship To City".
				if (this.Table.ColumnPrefix == DataConverter.StringNull) return this.Name;
				else return this.Table.ColumnPrefix + " " + this.Name;
			}
		}

		/// <summary>
		/// The user-friendly description for this column.
		/// </summary>
		public string Description {
			get {
				// This looks up the type column for the stored schema column in the table's
				// Columns collection.
				return this.Table.Columns[column].Description;
			}
		}

		/// <summary>
		/// The full parameterized name of the column.
		/// </summary>
		public string QualifiedName {
			get {
				// Each parameter's display expression is followed by a space and placed before the
				// full name. Expressions "2023" and "Q1" with full name "Sales" give "2023 Q1
				// Sales".
				if (this.ParameterValues.Count == 0) return FullName;
				else {
					string s = "";

					foreach (ReportColumnParameterValue v in this.ParameterValues) {
						s += v.DisplayExpression + " ";
					}

					return s + FullName;
				}
			}
		}

		/// <summary>
		/// Gets the list of parameters that can be used for this column.
		/// </summary>
		public ReportColumnParameterValueList ParameterValues {
			get {
				// OnPropertyGet is raised before the list is returned, as in the other property
				// getters.
				this.OnPropertyGet();
				return parameterValues;
			}
		}

		/// <summary>
		/// Gets the allowed values expression for this column.
		/// </summary>
		/// <remarks>
		/// If the column's expression is specified as dynamic, then this property 
		/// will return the appropriate expression as evaluated in the report.
		/// </remarks>
		public string AllowedValuesExpression {
			get {
				// A dynamic expression is evaluated against the owning report each time this
				// property is read. Unlike the allowed values, it is not cached.
				if (this.Column.AllowedValuesExpressionIsDynamic) return this.Column.GetAllowedValuesExpression(this.Report);
				else return this.Column.AllowedValuesExpression;
			}
		}

		/// <summary>
		/// Gets a list of values that comprise a group of allowed values for this column.
		/// </summary>
		/// <remarks>
		/// This value should only be used when the allowed values for a report column
		/// are actually just group names.  If a select statement was given as the 
		/// allowed values expression, the values would actually be from the table that
		/// was selected, and would be the names of parameters that would then need to
		/// be selected.
		/// </remarks>
		public ReportSchemaAllowedValueList AllowedValueGroups {
			get {
				// This returns null when no allowed-values information exists for the column. The
				// same applies to the next three properties.
				return (this.AllowedValuesInfo == null) ? null : this.AllowedValuesInfo.Groups;
			}
		}

		/// <summary>
		/// Gets a list of values that are the allowed values for this column.
		/// </summary>
		public ReportSchemaAllowedValueList AllowedValues {
			get {
				return (this.AllowedValuesInfo == null) ? null : this.AllowedValuesInfo.Values;
			}
		}

		/// <summary>
		/// Gets the id field of the allowed values for this column.
		/// </summary>
		public string AllowedValueIdField {
			get {
				return (this.AllowedValuesInfo == null) ? null : this.AllowedValuesInfo.IdField;
			}
		}

		/// <summary>
		/// Gets the name field of the allowed values for this column.
		/// </summary>
		public string AllowedValueNameField {
			get {
				return (this.AllowedValuesInfo == null) ? null : this.AllowedValuesInfo.NameField;
			}
		}

		private AllowedValuesInfo AllowedValuesInfo {
			get {
				if (this.Column.AllowedValuesExpressionIsDynamic) {
					if (this.allowedValues == null) {
						// A dynamic expression depends on the owning report, so it is evaluated
						// once per instance and cached. The cache field is not serialized, so a
						// deserialized copy evaluates it again. Changing Report or Column
						// afterwards does not clear the cache.
						this.allowedValues = this.Column.GetAllowedValues(this.Report);
					}

					return this.allowedValues;
				}
				else {
					// A static expression is shared through the schema column, so nothing is
					// cached on this instance.
					return this.Column.AllowedValuesInfo;
				}
			}
		}

		/// <summary><p>Gets/sets the value of <b>Sequence</b>.</p></summary>
		[Required]
		[Generated(KeepComments=true)]
		public int Sequence {
			get {
				this.OnPropertyGet();
				return sequence;
			}
			set {
				// The value passes through OnPropertySet, and the stored value is whatever that
				// method returns.
				sequence = (int) this.OnPropertySet("Sequence", value);
			}
		}

		/// <summary><p>Gets/sets the value of <b>Report</b>.</p></summary>
		[Generated(KeepComments=true)]
		[Owner]
		[Ordered("Sequence")]
		public Report Report {
			get {
				this.OnPropertyGet();
				return report;
			}
			set {
				report = (Report) this.OnPropertySet("Report", value);
			}
		}

		/// <summary><p>Gets/sets the value of <b>Type</b>.</p></summary>
		[TypeId]
		[Required]
		[Generated(KeepComments=true)]
		public ReportColumnType Type {
			get {
				this.OnPropertyGet();
				return type;
			}
			set {
				type = (ReportColumnType) this.OnPropertySet("Type", value);
			}
		}

		/// <summary><p>Gets/sets the value of <b>Table</b>.</p></summary>
		public ReportTypeTable Table {
			get {
				this.OnPropertyGet();
				return table;
			}
			set {
				table = (ReportTypeTable) this.OnPropertySet("Table", value);
			}
		}

		/// <summary><p>Gets/sets the value of <b>Column</b>.</p></summary>
		[Required]
		[Generated(KeepComments=true)]
		public ReportSchemaColumn Column {
			get {
				this.OnPropertyGet();
				return column;
			}
			set {
				column = (ReportSchemaColumn) this.OnPropertySet("Column", value);
			}
		}

		/// <summary>
		/// Gets the transaction provider for this data.
		/// </summary>
		[Generated(KeepComments=true)]
		protected override ITransactionProvider Transaction {
			get {
				return ReportColumnData.Transaction;
			}
		}

		/// <summary>
		/// Retrieves an existing instance of this class given the specified id.
		/// </summary>
		/// <param name="id">The primary key of the object.</param>
		[Generated(KeepComments=true)]
		public new static ReportColumn GetInstance(string id) {
			return (ReportColumn) BusinessObject.GetInstance(typeof(ReportColumn), id);
		}

		/// <summary>
		/// Retrieves an existing instance of this class given the specified id.
		/// </summary>
		/// <param name="id">The primary key of the object.</param>
		[Generated(KeepComments=true)]
		public new static ReportColumn GetInstance(Guid id) {
			return (ReportColumn) BusinessObject.GetInstance(typeof(ReportColumn), id);
		}

		/// <summary>
		/// Initializes the object with the given data and reads the data into its fields.
		/// </summary>
		/// <param name="data">The data row containing the serialized fields of this object.</param>
		[Generated(KeepComments=true)]
		protected override void OnInit(IDataRecord data) {
			// The column names read here must match the records that ReportColumnData.GetRecords
			// returns. Fields are assigned directly, so no property-set notifications fire while
			// loading.
			sequence = data.GetInt32(data.GetOrdinal("sequence"));
			report = Report.GetInstance(data.GetGuid(data.GetOrdinal("report")));
			// The type key is read as a single character, matching the char id that OnInsert and
			// OnUpdate write.
			type = ReportColumnType.GetInstance(data.GetChar(data.GetOrdinal("type")));
			column = ReportSchemaColumn.GetInstance(data.GetGuid(data.GetOrdinal("schemaColumn")));
			table = ReportTypeTable.GetInstance(data.GetGuid(data.GetOrdinal("reportTypeTable")));
		}

		/// <summary>
		/// Returns a list of all the records for this object matching the specified list of ids.
		/// </summary>
		[Generated(KeepComments=true)]
		protected override IDataReader GetData(IdentifierList ids) {
			return ReportColumnData.GetRecords(ids);
		}

		/// <summary>
		/// Called to insert this object into the data store.  Implementors should set the value of 
		/// their id here after the record has been inserted.
		/// </summary>
		protected override void OnInsert() {
			// Null references are written as DataConverter.GuidNull, or '\0' for the type, rather
			// than as null. The new id returned by the data layer replaces whatever id this
			// instance held.
			this.Id = ReportColumnData.InsertRecord(sequence, report == null ? DataConverter.GuidNull : report.Id, type == null ? '\0' : type.Id, column == null ? DataConverter.GuidNull : column.Id, table == null ? DataConverter.GuidNull : table.Id);
		}

		/// <summary>
		/// Called to update this object in the data store.
		/// </summary>
		protected override void OnUpdate() {
			// This uses the same null mapping as OnInsert. The two argument lists must stay in the
			// same order as the data layer's parameters.
			ReportColumnData.UpdateRecord(this.Id, sequence, report == null ? DataConverter.GuidNull : report.Id, type == null ? '\0' : type.Id, column == null ? DataConverter.GuidNull : column.Id, table == null ? DataConverter.GuidNull : table.Id);
		}

		/// <summary>
		/// Called to delete an instance of this object from the data store.
		/// </summary>
		[Generated(KeepComments=true)]
		protected override void OnDelete() {
			ReportColumnData.DeleteRecord(this.Id);
		}

		/// <summary>
		/// Determines if this column is in the same table as another.
		/// </summary>
		/// <param name="otherColumn">The column to test.</param>
		/// <returns><i>true</i> if they are in the same table, otherwise <i>false</i>.</returns>
		public bool InSameTable(ReportColumn otherColumn) {
			// If this column is not in the same table as the other column, return false
			if (this.Table != otherColumn.Table) return false;

			// compare the parameters of both columns to ensure they match.  Each
			// parameter of this column must match at least 1 parameter of the
			// other column.
			foreach (ReportColumnParameterValue thisValue in this.ParameterValues) {
				// The check is one-directional. Every parameter of this column needs a match in
				// the other column, but extra parameters on the other column are ignored, so
				// a.InSameTable(b) can differ from b.InSameTable(a). A column with no parameters
				// matches any column of the same table.
				bool match = false;

				// walk the list of parameters in the other column looking for a match
				foreach (ReportColumnParameterValue otherValue in otherColumn.ParameterValues) {
					// Parameters are matched by ValueExpression ignoring case and not by position,
					// so "[Year]" and "[year]" count as equal. A value in the other column may
					// satisfy several of this column's values.
					if (string.Compare(otherValue.ValueExpression, thisValue.ValueExpression, true) == 0) {
						match = true;
						break;
					}
				}

				// if we didn't get to match this check fail
				if (!match) return false;
			}

			// if we get here, data is compatible, return true
			return true;
		}
	}
}

#pragma warning disable 1591

namespace OBSAVEL.Reporting.Design
{
	using OBSAVEL.ComponentModel;


	/// <summary>
	/// Represents the ReportParameterColumn class.
	/// </summary>
	[System.Serializable()]
	[OBSAVEL.ComponentModel.TypeId(ReportColumnType.ParameterId)]
	public class ReportParameterColumn : ReportColumn
	{

		#region "Constructors"

		/// <summary>
		/// Creates a new <see cref="ReportParameterColumn" /> instance.
		/// </summary>
		protected ReportParameterColumn()
			: base()
		{
		}

		/// <summary>
		/// Creates a new <see cref="ReportParameterColumn" /> instance for an existing <see cref="ReportTypeColumn" />.
		/// </summary>
		public ReportParameterColumn(Report report, ReportTypeColumn column)
			 : this(report, column, ReportColumnType.Parameter)
		{

		}

		/// <summary>
		/// Creates a new <see cref="ReportParameterColumn" /> instance.
		/// </summary>
		protected ReportParameterColumn(Report report, ReportTypeColumn column, ReportColumnType type)
			: base(report, column, type)
		{
			// Set the default operator
			if (AllowableOperators.Count  == 0)
			{
				
				// A column whose data type offers no operators cannot hold a valid operator, so
				// construction fails here rather than leaving the required Operator property
				// unset.
				throw new System.ApplicationException("There are no allowable operators defined for report type column '" + column.Name + "' of schema table '" + column.Table.Name + "'.");
			}

			// The first allowable operator becomes the default. This makes list order significant:
			// reordering Column.DataType.Operators changes the default for every new parameter
			// column.
			_operator = AllowableOperators[0];
		}

		/// <summary>
		/// Creates a new <see cref="ReportParameterColumn" /> instance.
		/// </summary>
		public ReportParameterColumn(System.Guid id)
			: base(id)
		{

		}
		#endregion

		#region "Properties (Other)"

		/// <summary>
		/// Gets or sets the operator.
		/// </summary>
		/// <value>The operator.</value>
		[OBSAVEL.ComponentModel.Required()]
		[OBSAVEL.ComponentModel.GeneratedAttribute (KeepComments = true)]
		[OBSAVEL.ComponentModel.ListValuesAttribute("Column.DataType.Operators")]
		public ReportSchemaOperator Operator
		{
			get
			{
				OnPropertyGet();
				return _operator;
			}
			set
			{
				// The stored value is whatever OnPropertySet returns, not necessarily the value
				// passed in.
				_operator = (ReportSchemaOperator)OnPropertySet("Operator", value);
			}
		}

		[OBSAVEL.ComponentModel.Required()]
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		public bool Nullable
		{
			get
			{
				OnPropertyGet();
				return _nullable;
			}
			set
			{
				_nullable = (bool)OnPropertySet("Nullable", value);
			}
		}

		/// <summary>
		///  Returns a <see cref="ReportSchemaOperatorList"/> of allowable operators for the column.
		/// </summary>
		/// <value>The allowable operators.</value>
		public ReportSchemaOperatorList AllowableOperators
		{
			get
			{
				OnPropertyGet();
				// The allowable operators come from the column's data type, so every column of the
				// same data type shares this list.
				return Column.DataType.Operators;
			}
		}

		#endregion // Properties

		/// <summary>
		/// Returns the transaction provider for the business object.
		/// </summary>
		/// <value>The transaction.</value>
		[OBSAVEL.ComponentModel.GeneratedAttribute (KeepComments = true)]
		protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction
		{
			get
			{
				// Persistence uses the transaction scope of the ReportFilterColumnData layer, so
				// this object's changes join whatever transaction that layer currently holds.
				return OBSAVEL.Reporting.Design.Data.ReportFilterColumnData.Transaction;
			}
		}

		#region "Public Static Methods (Instance)"

				/// <summary>
		/// Gets an instance of a <see cref="ReportParameterColumn"/> from the business object cache.
		/// </summary>
		/// <param name="id">The record identifier.</param>
		/// <returns>An instance of the requested <see cref="ReportParameterColumn"/>.</returns>
		public static ReportParameterColumn GetInstance(string id)
		{
			return (ReportParameterColumn)BusinessObject.GetInstance(typeof(ReportParameterColumn), id);
		}
		/// <summary>
		/// Gets an instance of a <see cref="ReportParameterColumn"/> from the business object cache.
		/// </summary>
		/// <param name="id">The record identifier.</param>
		/// <returns>An instance of the requested <see cref="ReportParameterColumn"/>.</returns>
		[OBSAVEL.ComponentModel.GeneratedAttribute (KeepComments = true)]
		public static ReportParameterColumn GetInstance(System.Guid id)
		{
			return (ReportParameterColumn)BusinessObject.GetInstance(typeof(ReportParameterColumn), id);
		}
		#endregion // Public Static Methods (Instance)
		#region "Methods (Protected)"

		/// <summary>
		/// Initializes an instance of a <see cref="ReportParameterColumn" /> based on the specified data.
		/// </summary>
		/// <param name="data">The initialization data.</param>
		protected override void OnInit(global::System.Data.IDataRecord data)
		{
			base.OnInit(data);

			// The operator is read from the "schemaOperator" column as a Guid and resolved through
			// the business object cache. GetGuid throws on a database null, so stored rows must
			// always carry an operator id.
			_operator = ReportSchemaOperator.GetInstance(data.GetGuid(data.GetOrdinal("schemaOperator")));
			// GetBoolean also throws on a database null, so the "nullable" column must be
			// non-null.
			_nullable = data.GetBoolean(data.GetOrdinal("nullable"));
		}

		/// <summary>
		/// Gets the data source records using specified criteria.
		/// </summary>
		/// <param name="ids">The array of record identifiers.</param>
		/// <returns></returns>
		[OBSAVEL.ComponentModel.GeneratedAttribute (KeepComments = true)]
		protected override System.Data.IDataReader GetData(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
		{
			return OBSAVEL.Reporting.Design.Data.ReportFilterColumnData.GetRecords(ids);
		}

		/// <summary>
		/// Inserts the record in the data source.
		/// </summary>
		protected override void OnInsert()
		{
			base.OnInsert();
			// A null operator is written as DataConverter.GuidNull instead of dereferencing
			// _operator. The base insert runs first so the inherited record exists before the
			// filter-column row that shares its Id.
			OBSAVEL.Reporting.Design.Data.ReportFilterColumnData.InsertRecord(this.Id, (_operator == null) ? OBSAVEL.ComponentModel.DataConverter.GuidNull : _operator.Id, _nullable);
		}

		/// <summary>
		/// Updates the record in the data source.
		/// </summary>
		protected override void OnUpdate()
		{
			base.OnUpdate();
			// Update keeps the same order as insert: base record first, then the filter-column
			// row, with the same null handling for the operator.
			OBSAVEL.Reporting.Design.Data.ReportFilterColumnData.UpdateRecord(this.Id, (_operator == null) ? OBSAVEL.ComponentModel.DataConverter.GuidNull : _operator.Id, _nullable);
		}

		/// <summary>
		/// Deletes the record from the data source.
		/// </summary>
		protected override void OnDelete()
		{
			// Delete runs in the reverse order of insert. The filter-column row keyed by this Id
			// is removed before the base record it depends on.
			OBSAVEL.Reporting.Design.Data.ReportFilterColumnData.DeleteRecord(this.Id);
			base.OnDelete();
		}
		#endregion // Methods (Protected)

		#region "Declarations"

		/// <summary>
		/// Matches any character that is not an ASCII letter or digit, regardless of case.
		/// </summary>
		private static System.Text.RegularExpressions.Regex paramEx = new System.Text.RegularExpressions.Regex("[^0-9a-z]", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

		
		[OBSAVEL.ComponentModel.GeneratedAttribute (KeepComments = true)]
		private ReportSchemaOperator _operator;
		
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		private bool _nullable;
		#endregion // Declarations
	}
}// End Namespace OBSAVEL.Reporting.Design

#pragma warning restore 1591

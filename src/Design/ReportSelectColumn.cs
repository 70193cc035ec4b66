namespace OBSAVEL.Reporting.Design {
	using System;
	using OBSAVEL.ComponentModel;
	using OBSAVEL.Reporting.Design.Data;

	/// <summary>
	/// A column shown in the report, with an optional summary in the footer.
	/// The column record itself is kept by <see cref="ReportColumn"/>; storing
	/// <see cref="SummaryFunction"/> comes with the [data] issue.
	/// </summary>
	[Serializable, TypeId( (char)'S' )]
	public class ReportSelectColumn : ReportColumn {

		private ReportSchemaSummaryFunction summaryFunction;

		private ReportSelectColumn() {
		}

		public ReportSelectColumn( Report report, ReportTypeColumn column ) : base( report, column, ReportColumnType.Select ) {
		}

		public ReportSelectColumn( Guid id ) : base( id ) {
		}

		/// <summary>
		/// The summary shown in the footer, one of the column data type's summary functions; may be null.
		/// </summary>
		[ListValues( "Column.DataType.SummaryFunctions" )]
		public ReportSchemaSummaryFunction SummaryFunction {
			get {
				OnPropertyGet();
				return summaryFunction;
			}
			set {
				summaryFunction = (ReportSchemaSummaryFunction)OnPropertySet( "SummaryFunction", value );
			}
		}

		protected override ITransactionProvider Transaction {
			get {
				return ReportSelectColumnData.Transaction;
			}
		}
	}
}

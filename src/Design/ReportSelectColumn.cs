namespace OBSAVEL.Reporting.Design {
	using System;
	using OBSAVEL.ComponentModel;
	using OBSAVEL.Reporting.Design.Data;

	/// <summary>
	/// A column shown in the report under its label, with an optional summary in the footer. The column
	/// record is kept by <see cref="ReportColumn"/>, the summary function through its association records.
	/// </summary>
	[Serializable, TypeId( ReportColumnType.SelectId )]
	public class ReportSelectColumn : ReportColumn {

		private ReportSchemaSummaryFunction summaryFunction;

		private string label;

		/// <summary>
		/// The summary function as last read or written, so that a change replaces its association record.
		/// </summary>
		private ReportSchemaSummaryFunction savedSummaryFunction;

		private ReportSelectColumn() {
		}

		public ReportSelectColumn( Report report, ReportTypeColumn column ) : base( report, column, ReportColumnType.Select ) {
		}

		public ReportSelectColumn( Guid id ) : base( id ) {
		}

		/// <summary>
		/// The heading of the column: the label given to it, else the column's name.
		/// </summary>
		[Length( 100 )]
		public override string Label {
			get {
				OnPropertyGet();
				return DataConverter.IsNull( label ) ? base.Label : label;
			}
			set {
				label = (string)OnPropertySet( "Label", value );
			}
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

		protected override System.Data.IDataReader GetData( BusinessObject.IdentifierList ids ) {
			return ReportSelectColumnData.GetRecords( ids );
		}

		protected override void OnInit( System.Data.IDataRecord data ) {
			base.OnInit( data );
			label = data.GetString( data.GetOrdinal( "label" ) );
			summaryFunction = savedSummaryFunction = ReportSchemaSummaryFunction.GetInstance( data.GetChar( data.GetOrdinal( "summaryFunction" ) ) );
		}

		protected override void OnInsert() {
			base.OnInsert();
			ReportSelectColumnData.InsertRecord( label, Id );
			// A new or cloned column has no association record yet.
			savedSummaryFunction = null;
			SaveSummaryFunction();
		}

		protected override void OnUpdate() {
			base.OnUpdate();
			ReportSelectColumnData.UpdateRecord( label, Id );
			SaveSummaryFunction();
		}

		protected override void OnDelete() {
			ReportSelectColumnData.DeleteRecord( Id );
			base.OnDelete();
		}

		private void SaveSummaryFunction() {
			if ( summaryFunction == savedSummaryFunction ) return;
			BusinessObject.Identifier id = new BusinessObject.Identifier( Id );
			if ( savedSummaryFunction != null )
				ReportSchemaSummaryFunctionData.DeleteRecordsForReportSelectColumnSummaryFunctionAssociation( id, new BusinessObject.IdentifierList( new object[] { savedSummaryFunction.Id } ) );
			if ( summaryFunction != null )
				ReportSchemaSummaryFunctionData.InsertRecordsForReportSelectColumnSummaryFunctionAssociation( id, new BusinessObject.IdentifierList( new object[] { summaryFunction.Id } ) );
			savedSummaryFunction = summaryFunction;
		}

		protected override ITransactionProvider Transaction {
			get {
				return ReportSelectColumnData.Transaction;
			}
		}
	}
}

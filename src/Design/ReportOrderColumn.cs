/*
 * Gives a report column a sort direction that is read from, inserted into, updated in and deleted
 * from its own data record, keyed by the same Id as the base column record.
 */
namespace OBSAVEL.Reporting.Design {
	using System;
	using OBSAVEL.ComponentModel;
	using OBSAVEL.Reporting.Design.Data;

	[Serializable, TypeId( ReportColumnType.OrderId )]
	public partial class ReportOrderColumn : ReportColumn {

		protected ReportOrderColumn() {
		}

		protected ReportOrderColumn( Report report, ReportTypeColumn column, ReportColumnType type ) : base( report, column, type ) {
			// Columns built for a report start ascending; the id-only and parameterless
			// constructors leave the field false until OnInit loads it.
			isAscending = true;
		}

		public ReportOrderColumn( Report report, ReportTypeColumn column ) : this( report, column, ReportColumnType.Order ) {
		}

		public ReportOrderColumn( System.Guid id ) : base( id ) {
		}

		protected override void OnInit( System.Data.IDataRecord data ) {
			base.OnInit( data );
			isAscending = data.GetBoolean( data.GetOrdinal("isAscending") );
		}

		protected override void OnInsert() {
			base.OnInsert();
			ReportOrderColumnData.InsertRecord( isAscending, Id );
		}

		protected override void OnUpdate() {
			base.OnUpdate();
			ReportOrderColumnData.UpdateRecord( isAscending, Id );
		}

		protected override void OnDelete() {
			// The direction record is removed before the base delete runs, the reverse of the
			// insert order.
			ReportOrderColumnData.DeleteRecord( Id );
			base.OnDelete();
		}
	}
}

/*
 * Offers as order columns only orderable schema columns that are already selected in the report
 * and not yet ordered on. Add wraps such a column in a new ascending order column, and
 * AvailableColumns flattens the per-table map obtained for the report type's primary table.
 */
namespace OBSAVEL.Reporting.Design {
	using System;
	using System.Collections.Generic;
	using OBSAVEL.Collections;
	using OBSAVEL.ComponentModel;
	using OBSAVEL.Reporting.Design.Data;

	[Serializable]
	public partial class ReportOrderColumnList : ReportColumnList {

		public override int Add( ReportTypeColumn column ) {
			// Unavailable columns are not added, and the call returns -1.
			if( IsAvailableColumn( column ) )
				return Add( new ReportOrderColumn( this.Report, column ) );
			else
				return -1;
		}

		protected override bool IsAvailableColumn( ReportTypeColumn column ) {
			if( column.SchemaColumn.IsOrderColumn ) {
				foreach( ReportColumn groupColumn in Report.SelectColumns ) {
					// A match needs both the schema column and the table, so one column reached
					// through two tables counts twice.
					if( groupColumn.Column == column.SchemaColumn && groupColumn.Table == column.Table ) {
						foreach( ReportColumn reportColumn in Report.OrderColumns ) {
							if( reportColumn.Column == column.SchemaColumn && reportColumn.Table == column.Table )
								return false;
						}
						return true;
					}
				}
			}
			return false;
		}

		public override ReportTypeColumnList AvailableColumns {
			get {
				ReportTypeColumnList allAvailableColumns = new ReportTypeColumnList();
				foreach( KeyValuePair<ReportTypeTable, ReportTypeColumnList> availableColumns in AvailableColumnsPerReportTypeTable )
					Transform.Of<ReportTypeColumn>( availableColumns.Value ).Into( allAvailableColumns );
				return allAvailableColumns;
			}
		}

		public override Dictionary<ReportTypeTable, ReportTypeColumnList> AvailableColumnsPerReportTypeTable {
			get {
				return GetAvailableColumns( Report.Type.PrimaryTable );
			}
		}
	}
}

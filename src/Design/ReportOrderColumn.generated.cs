namespace OBSAVEL.Reporting.Design {
	using System;
	using OBSAVEL.ComponentModel;
	using OBSAVEL.Reporting.Design.Data;

	[OBSAVEL.ComponentModel.Generated(KeepComments=true)]
	public partial class ReportOrderColumn : ReportColumn {
		[OBSAVEL.ComponentModel.Generated(KeepComments=true)]
		protected override System.Data.IDataReader GetData( BusinessObject.IdentifierList ids ) {
			// Fetches the direction rows for the given ids from the order-column data store.
			return ReportOrderColumnData.GetRecords( ids );
		}
	}

	public partial class ReportOrderColumn : ReportColumn {
		[OBSAVEL.ComponentModel.Generated(KeepComments=true)]
		private bool isAscending;

		[OBSAVEL.ComponentModel.Generated(KeepComments=true)]
		protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction {
			get {
				return ReportOrderColumnData.Transaction;
			}
		}

		/// <summary>
		/// Gets the instance for a particular business object type and id.
		/// </summary>
		/// <returns>
		/// It returns an object of type <see cref="ReportOrderColumn"/> where its OID is equal to <paramref name="id"/>.
		/// </returns>
		[OBSAVEL.ComponentModel.Generated(KeepComments=true)]
		public static ReportOrderColumn GetInstance( string id ) {
			// The cast assumes the id belongs to an order column; any other stored type makes it
			// throw.
			return (ReportOrderColumn)BusinessObject.GetInstance( typeof(ReportOrderColumn), id );
		}

		/// <summary>
		/// Gets the instance for a particular business object type and id.
		/// </summary>
		/// <returns>
		/// It returns an object of type <see cref="ReportOrderColumn"/> where its OID is equal to <paramref name="id"/>.
		/// </returns>
		[OBSAVEL.ComponentModel.Generated(KeepComments=true)]
		public static ReportOrderColumn GetInstance( Guid id ) {
			return (ReportOrderColumn)BusinessObject.GetInstance( typeof(ReportOrderColumn), id );
		}

		/// <summary>
		/// The ascending direction indicator
		/// </summary>
		[OBSAVEL.ComponentModel.Required, OBSAVEL.ComponentModel.BooleanFormat( "Ascending", "Descending" ), OBSAVEL.ComponentModel.Label( "Direction" )]
		[OBSAVEL.ComponentModel.Generated(KeepComments=true)]
		public bool IsAscending {
			get {
				// The value goes through OnGet, which may substitute it, so reading the field
				// directly can differ from this getter.
				return (bool)OnGet( "IsAscending", isAscending );
			}
			set {
				// The field keeps whatever OnSet returns, which need not be the value passed in.
				isAscending = (bool)OnSet( "IsAscending", isAscending, value );
			}
		}
	}
}

namespace OBSAVEL.Reporting.Design {
	using System;
	using System.Data;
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

	[OBSAVEL.ComponentModel.Generated]
	public partial class ReportOrderColumnList : ReportColumnList {
		[OBSAVEL.ComponentModel.Generated]
		public ReportOrderColumnList() {
			// Do nothing
		}

		[OBSAVEL.ComponentModel.Generated]
		public ReportOrderColumnList( IDataReader data ) {
			// Each record from the reader is loaded as a ReportOrderColumn.
			Load( this, typeof(ReportOrderColumn), data );
		}

		[OBSAVEL.ComponentModel.Generated]
		public ReportOrderColumnList( BusinessObject.ListLoader loader ) : base( loader ) {
			// Do nothing
		}

		[OBSAVEL.ComponentModel.Generated]
		public ReportOrderColumnList( BusinessObject.ListLoader loader, string ownerPropertyName ) : base( loader, ownerPropertyName ) {
			// Do nothing
		}

		[OBSAVEL.ComponentModel.Generated]
		public ReportOrderColumnList( BusinessObject.ListLoader loader, BusinessObject.ListPersister updater ) : base( loader, updater ) {
			// Do nothing
		}

		[OBSAVEL.ComponentModel.Generated]
		public ReportOrderColumnList( BusinessObject.ListLoader loader, BusinessObject.ListPersister adder, BusinessObject.ListPersister remover ) : base( loader, adder, remover ) {
			// Do nothing
		}

		[OBSAVEL.ComponentModel.Generated(KeepComments=true)]
		protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction {
			get {
				return ReportOrderColumnData.Transaction;
			}
		}

		[OBSAVEL.ComponentModel.Generated]
		public new virtual ReportOrderColumn this[int index] {
			// Throws an invalid cast if the underlying list holds a column of another type at this
			// index.
			get { return (ReportOrderColumn)( (ReportColumn)base[index] ); }
			set { ((BusinessObjectList)this)[index] = value; }
		}

		[OBSAVEL.ComponentModel.Generated]
		public virtual int Add( ReportOrderColumn item ) {
			// This typed overload adds without checking availability; only Add(ReportTypeColumn)
			// applies that filter.
			return base.Add( (ReportColumn)item );
		}

		[OBSAVEL.ComponentModel.Generated]
		public virtual bool Contains( ReportOrderColumn item ) {
			return base.Contains( (ReportColumn)item );
		}

		[OBSAVEL.ComponentModel.Generated]
		public virtual int IndexOf( ReportOrderColumn item ) {
			return base.IndexOf( (ReportColumn)item );
		}

		[OBSAVEL.ComponentModel.Generated]
		public virtual void Insert( int index, ReportOrderColumn item ) {
			base.Insert( index, (ReportColumn)item );
		}

		[OBSAVEL.ComponentModel.Generated]
		public virtual void Remove( ReportOrderColumn item ) {
			base.Remove( (ReportColumn)item );
		}

		[OBSAVEL.ComponentModel.Generated]
		public virtual void RemoveAt( int index ) {
			base.RemoveAt( index );
		}
	}
}

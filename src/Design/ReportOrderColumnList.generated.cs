/*
 * A typed list of ReportOrderColumn built on ReportColumnList. Its constructors either load rows
 * from a data reader or hand loader and persister delegates to the base. Its members cast to or
 * from ReportColumn and call the base. Transactions come from ReportOrderColumnData.
 */
namespace OBSAVEL.Reporting.Design {
	using System.Data;
	using OBSAVEL.ComponentModel;
	using OBSAVEL.Reporting.Design.Data;

	[OBSAVEL.ComponentModel.Generated]
	public partial class ReportOrderColumnList : ReportColumnList {
		/// <summary>
		/// Starts empty, with no loader.
		/// </summary>
		[OBSAVEL.ComponentModel.Generated]
		public ReportOrderColumnList() {
			// Do nothing
		}

		[OBSAVEL.ComponentModel.Generated]
		public ReportOrderColumnList( IDataReader data ) {
			// Passes ReportOrderColumn as the type of item to make from the rows.
			Load( this, typeof(ReportOrderColumn), data );
		}

		/// <summary>
		/// These overloads differ only in which delegates the base gets: a loader alone, a loader
		/// with the owner's property name, a loader with one updater, or a loader with separate
		/// adder and remover.
		/// </summary>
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
			get { return (ReportOrderColumn)base[index]; }
			// The setter goes through the BusinessObjectList indexer rather than
			// ReportColumnList's.
			set { ((BusinessObjectList)this)[index] = value; }
		}

		[OBSAVEL.ComponentModel.Generated]
		public virtual int Add( ReportOrderColumn item ) {
			// The casts pick ReportColumnList's ReportColumn overloads; Contains, IndexOf, Insert
			// and Remove below do the same.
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
			// Takes only an index, so it forwards it unchanged.
			base.RemoveAt( index );
		}
	}
}

using System;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// List of group columns for a report; only schema columns marked as group columns are offered
	/// for adding.
	/// </summary>
	[Serializable()]
	[global::OBSAVEL.ComponentModel.Generated]
	public class ReportGroupColumnList : ReportOrderColumnList
	{
		/// <summary>
		/// Adds a group column for the given column
		/// </summary>
		public override int Add(ReportTypeColumn column)
		{
			// Wraps the schema column in a new ReportGroupColumn bound to this list's report, so
			// callers can add by column rather than building the item themselves.
			return Add(new ReportGroupColumn(Report, column));
		}

		/// <summary>
		/// Filters the columns a designer may pick: a column whose schema column is not a group
		/// column is never available here.
		/// </summary>
		protected override bool IsAvailableColumn(ReportTypeColumn column)
		{
			return column.SchemaColumn.IsGroupColumn;
		}

		#region Class Constructors

		[global::OBSAVEL.ComponentModel.Generated]
		public ReportGroupColumnList()
		{
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public ReportGroupColumnList(System.Data.IDataReader data)
		{
			// Fills the list from the reader, creating one ReportGroupColumn per row; the reader
			// must yield rows shaped for that type.
			OBSAVEL.ComponentModel.BusinessObjectList.Load(this, typeof(ReportGroupColumn), data);
		}

		#region Updater Constructors

		[global::OBSAVEL.ComponentModel.Generated]
		public ReportGroupColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader) : base(loader){}

		[global::OBSAVEL.ComponentModel.Generated]
		public ReportGroupColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, string ownerPropertyName) : base(loader, ownerPropertyName){}

		[global::OBSAVEL.ComponentModel.Generated]
		public ReportGroupColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister updater) : base(loader, updater){}

		[global::OBSAVEL.ComponentModel.Generated]
		public ReportGroupColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister adder, OBSAVEL.ComponentModel.BusinessObject.ListPersister remover) : base(loader, adder, remover){}

		#endregion

		#endregion  //End of Class Constructors
		
		#region Indexer Property
	
		/// <summary>
        /// Typed Indexer for the ReportGroupColumn Class.
		/// </summary>
		[global::OBSAVEL.ComponentModel.Generated]
		public virtual new ReportGroupColumn this[int index]
		{
			get 
			{
				// The cast throws if the base list holds an item that is not a ReportGroupColumn.
				return (ReportGroupColumn)base[index];
			}
			set
			{
				base[index] = value;
			}
		}
		#endregion

		#region List Methods

		/// <summary>
		/// Adds the given ReportGroupColumn to the collection.
		/// </summary>
		/// <param name="item">
		///  An object of type ReportGroupColumn.
		///</param>
		/// <returns>The index of the object added to the collection.</returns>
		[global::OBSAVEL.ComponentModel.Generated]
		public virtual int Add(ReportGroupColumn item)
		{
			return base.Add(item);
		}

		/// <summary>
		/// Returns true if the given ReportGroupColumn is contained in the collection
		/// </summary>
		/// <param name="item">
		///  An object of type ReportGroupColumn.
		///</param>
		[global::OBSAVEL.ComponentModel.Generated]
		public virtual bool Contains(ReportGroupColumn item)
		{
			return base.Contains(item);
		}

		/// <summary>
		/// Returns the 0 based index of the given ReportGroupColumn item
		/// </summary>
		/// <param name="item">
		///  An object of type ReportGroupColumn.
		///</param>
		[global::OBSAVEL.ComponentModel.Generated]
		public virtual int IndexOf(ReportGroupColumn item)
		{
			return base.IndexOf(item);
		}

		/// <summary>
		/// Inserts the given item into the collection at the given index.
		/// </summary>
		/// <param name="item">
		///  An object of type ReportGroupColumn.
		///</param>
		[global::OBSAVEL.ComponentModel.Generated]
		public virtual void Insert(int index, ReportGroupColumn item)
		{
			base.Insert(index, item);
		}

		/// <summary>
		/// Removes the given item from the collection.
		/// </summary>
		/// <param name="item">
		///  An object of type ReportGroupColumn.
		///</param>
		[global::OBSAVEL.ComponentModel.Generated]
		public virtual void Remove(ReportGroupColumn item)
		{
			base.Remove(item);
		}
		
		/// <summary>
		/// Removes the item at the given index.
		/// </summary>
		/// <param name="index">
		///  0 based index to remove.
		///</param>
		[global::OBSAVEL.ComponentModel.Generated]
		public virtual new void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}
		#endregion

	} //end of root class 
}//end of namespace 

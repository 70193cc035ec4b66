using System;
using System.Data;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design.Data;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Represents a list of <see cref="ReportTypeColumn">ReportTypeColumns</see>.
	/// </summary>
	[Generated()]
	[Serializable()]
	public class ReportTypeColumnList : OBSAVEL.ComponentModel.BusinessObjectList
	{
		[NonSerialized]
		private IndexedList fullNameIndex;

		[NonSerialized]
		private IndexedList nameIndex;

		/// <summary>
		/// Represents a list of <see cref="ReportTypeColumn">ReportTypeColumns</see>.
		/// Gets (searches for) a ReportTypeColumn by name
		/// </summary>
		/// <value>The specified <see cref="ReportTypeColumn"/>.</value>
		public ReportTypeColumn this[string fullName] {
			get
			{
				if (this.fullNameIndex == null)
				{
					// The index is built on first use and kept afterwards, so it is not rebuilt
					// when items are added or removed after that point.
					this.fullNameIndex = new IndexedList(this, "FullName", true);
				}
				// The key is matched against FullName, which includes the table's column prefix,
				// not the plain Name.
				return (ReportTypeColumn) this.fullNameIndex[fullName];
			}
		}

		/// <summary>
		/// Gets the by name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns></returns>
		public ReportTypeColumn GetByName(string name) {
			if (this.nameIndex == null) 
			{
				// Built lazily like the full-name index, and keyed on Name, which falls back to
				// the schema column's name when no name of its own is stored.
				this.nameIndex = new IndexedList(this, "Name", true);
			}
			return (ReportTypeColumn) this.nameIndex[name];
		}

		/// <summary>
		/// Represents a list of <see cref="ReportTypeColumn">ReportTypeColumns</see>.
		/// Gets a ReportTypeColumn by <see cref="ReportTypeColumn.SchemaColumn"/>
		/// </summary>
		/// <param name="schemaColumn">Schema column of the <see cref="ReportTypeColumn">ReportTypeColumn</see> to find</param>
		/// <value>The specified <see cref="ReportTypeColumn"/>.</value>
		public ReportTypeColumn this[ReportSchemaColumn schemaColumn]
		{
			get
			{
				// A linear scan by reference equality on SchemaColumn; the first match wins and
				// null is returned when none matches.
				foreach (ReportTypeColumn column in this)
				{
					if (column.SchemaColumn == schemaColumn)
					{
						return column;
					}
				}
				return null;
			}
		}

		#region Constructors & Factories

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportTypeColumnList"/> class.
		/// </summary>
		[Generated()]
		public ReportTypeColumnList(): base() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportTypeColumnList"/> class.
		/// </summary>
		/// <param name="data">The data.</param>
		[Generated()]
		public ReportTypeColumnList(IDataReader data): base()
		{
			BusinessObjectList.Load(this, typeof(ReportTypeColumn), data);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportTypeColumnList"/> class.
		/// </summary>
		/// <param name="loader">The loader.</param>
		[Generated()]
		public ReportTypeColumnList(BusinessObject.ListLoader loader): base(loader) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportTypeColumnList"/> class.
		/// </summary>
		/// <param name="loader">The loader.</param>
		/// <param name="ownerPropertyName">Name of the owner property.</param>
		[Generated()]
		public ReportTypeColumnList(BusinessObject.ListLoader loader, string ownerPropertyName): base(loader, ownerPropertyName) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportTypeColumnList"/> class.
		/// </summary>
		/// <param name="loader">The loader.</param>
		/// <param name="updater">The updater.</param>
		[Generated()]
		public ReportTypeColumnList(BusinessObject.ListLoader loader, BusinessObject.ListPersister updater): base(loader, updater) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportTypeColumnList"/> class.
		/// </summary>
		/// <param name="loader">The loader.</param>
		/// <param name="adder">The adder.</param>
		/// <param name="remover">The remover.</param>
		[Generated()]
		public ReportTypeColumnList(BusinessObject.ListLoader loader, BusinessObject.ListPersister adder, BusinessObject.ListPersister remover): base(loader, adder, remover) {}

		#endregion

		#region Properties

		/// <summary>
		/// Business Objects::List Methods::Indexer By Value Add/Set logic
		/// </summary>
		/// <value></value>
		[Generated()]
		public new virtual ReportTypeColumn this[int index] 
		{
			get { return (ReportTypeColumn)base[index]; } 
			set { base[index] = value; }
	}
	#endregion

		#region Persistence

		/// <summary>
		/// Gets the transaction provider.
		/// </summary>
		/// <value></value>
		[Generated(KeepComments=true)]
		protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction
		{
			get	{ return ReportTypeColumnData.Transaction; }
		}
		#endregion

		#region Business Object Methods

		/// <summary>
		/// Determines whether this instance contains the object.
		/// </summary>
		/// <param name="item">The object.</param>
		/// <returns>
		/// 	<c>true</c> if [contains] [the specified item]; otherwise, <c>false</c>.
		/// </returns>
		[Generated()]
		public new virtual bool Contains(ReportTypeColumn item) 
		{
			return base.Contains(item);
		}

		/// <summary>
		/// Determines whether this instance contains the object.
		/// </summary>
		/// <param name="itemName">Name of the item.</param>
		/// <returns>
		/// 	<c>true</c> if [contains] [the specified item name]; otherwise, <c>false</c>.
		/// </returns>
		public virtual bool Contains(string itemName) 
		{
			// This shares the lazily built full-name index with the string indexer, so it checks
			// FullName, not Name.
			if (this.fullNameIndex == null) 
			{
				this.fullNameIndex = new IndexedList(this, "FullName", true);
			}
			// Contains is true when the index returns an item for this key.
			return	this.fullNameIndex[itemName] != null;
		}

		/// <summary>
		/// Add an item to the list
		/// </summary>
		/// <param name="item">Item to be added</param>
		/// <returns>The index at which the item was added</returns>
		[Generated()]
		public new virtual int Add(ReportTypeColumn item) {return base.Add(item);}

		/// <summary>
		/// Remove an item from the list
		/// </summary>
		/// <param name="item">Item to be removed</param>
		[Generated()]
		public new virtual void Remove(ReportTypeColumn item) {base.Remove(item);}

		/// <summary>
		/// Remove an item from the list at the index specified
		/// </summary>
		/// <param name="index">Index of the item to be removed</param>
		[Generated()]
		public new virtual void RemoveAt(int index) {base.RemoveAt(index);}

		/// <summary>
		/// Return the index of a specific item
		/// </summary>
		/// <param name="item">Item to search for</param>
		/// <returns>Index of the item, or -1 if it does not exist</returns>
		[Generated()]
		public new virtual int IndexOf(ReportTypeColumn item) {return base.IndexOf(item);}

		/// <summary>
		/// Business Objects::List Methods::Insert logic
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="item">Object</param>
		[Generated()]
		public new virtual void Insert(int index, ReportTypeColumn item) {base.Insert(index, item);}
		#endregion
	}
}

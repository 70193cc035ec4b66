using System;
using System.Collections.Generic;
using System.Data;

using OBSAVEL.Data;
using OBSAVEL.ComponentModel;
using static OBSAVEL.ComponentModel.TransactionalBase;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Provides public accessors and methods for the base <see cref="OBSAVEL.Reporting.Design.ReportTypeTable"/> collection.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The collection is created with the <see cref="OBSAVEL.ComponentModel.BusinessObject.ListLoader"/> that loads data from the database. <see cref="OBSAVEL.Reporting.Design.ReportTypeTableList.ReportTypeTableList(IDataReader)"/> and <see cref="OBSAVEL.Reporting.Design.ReportTypeTable.ReportTypeTable(IDataReader)"/> are also constructed.
	/// </para>
	/// </remarks>
	[Serializable]
	[Generated]
	public class ReportTypeTableList
		: GuidBusinessObjectList
	{
		#region Constructors
		
#region DO NOT USE
#warning These constructors are considered private and should never be used.

		/// <summary>
		/// Initializes a new <see cref="ReportTypeTableList"/> as an empty list class.
		/// </summary>
		/// <remarks>
		/// <para>
		/// It is best to disregard entirely this empty list constructor and use the static Retrieve* methods to construct the list instead.
		/// </para>
		/// <para>
		/// This empty list constructor provides the interface required by the business object container system.
		/// </para>
		/// </remarks>
		[Generated]
		public ReportTypeTableList()
		{ }

		/// <summary>
		/// Initializes a new <see cref="ReportTypeTableList"/> from the specified data base reader as an explicit load.
		/// </summary>
		/// <param name="data">The data base reader containg the objects to load.</param>
		/// <remarks>
		/// <para>
		/// It is best to disregard entirely this data base reader list constructor and use the static Retrieve* methods to construct the list instead.
		/// </para>
		/// <para>
		/// This data base reader list constructor provides the interface required by the business object container system.
		/// </para>
		/// </remarks>
		[Generated]
		public ReportTypeTableList(IDataReader data)
		{ Load(this, typeof(ReportTypeTable), data); }

		/// <summary>
		/// Initializes a new <see cref="ReportTypeTableList"/> with the specified list loader as a deferred load.
		/// </summary>
		/// <param name="loader">The list loader used to load the collection.</param>
		/// <remarks>
		/// <para>
		/// It is best to disregard entirely this list loader constructor and use the static Retrieve* methods to construct the list instead.
		/// </para>
		/// <para>
		/// This list loader constructor provides the interface required by the business object container system.
		/// </para>
		/// </remarks>
		[Generated]
		public ReportTypeTableList(ListLoader loader)
		: base(loader)
		{}

		/// <summary>
		/// Initializes a new <see cref="ReportTypeTableList"/> with the specified list loader and owner property as a deferred load.
		/// </summary>
		/// <param name="loader">The list loader used to load the collection.</param>
		/// <param name="ownerPropertyName">The <see cref="PropertyInfo.MemberName"/> of the owning object.</param>
		/// <remarks>
		/// <para>
		/// It is best to disregard entirely this list loader constructor and use the static Retrieve* methods to construct the list instead.
		/// </para>
		/// <para>
		/// This list loader constructor provides the interface required by the business object container system.
		/// </para>
		/// </remarks>
		[Generated]
		public ReportTypeTableList(ListLoader loader, string ownerPropertyName)
		: base(loader, ownerPropertyName)
		{}

		/// <summary>
		/// Initializes a new <see cref="ReportTypeTableList"/> with the specified list loader and list updater as a deferred load.
		/// </summary>
		/// <param name="loader">The list loader used to load the collection.</param>
		/// <param name="updater">The list updater used to update changes the the collection.</param>
		/// <remarks>
		/// <para>
		/// It is best to disregard entirely this list loader constructor and use the static Retrieve* methods to construct the list instead.
		/// </para>
		/// <para>
		/// This list loader constructor provides the interface required by the business object container system.
		/// </para>
		/// </remarks>
		[Generated]
		public ReportTypeTableList(ListLoader loader, ListPersister updater)
		: base(loader, updater)
		{}

		/// <summary>
		/// Initializes a new <see cref="ReportTypeTableList"/> with the specified list loader, list persister and list remover as a deferred load.
		/// </summary>
		/// <param name="loader">The list loader used to load the collection.</param>
		/// <param name="adder">The list persister used to add new item to the database.</param>
		/// <param name="remover">The list remover used to remove objects from the database.</param>
		/// <remarks>
		/// <para>
		/// It is best to disregard entirely this list loader constructor and use the static Retrieve* methods to construct the list instead.
		/// </para>
		/// <para>
		/// This list loader constructor provides the interface required by the business object container system.
		/// </para>
		/// </remarks>
		[Generated]
		public ReportTypeTableList(ListLoader loader, ListPersister adder, ListPersister remover)
			: base(loader, adder, remover)
		{ }
#warning End of 'Do not use'
#endregion
		#endregion
		#region Properties

		/// <summary>
		/// Gets the <see cref="OBSAVEL.Reporting.Design.ReportTypeTable"/> at the specified index.
		/// </summary>
		/// <param name="index">The index of the object to retrieve.</param>
		[Generated]
		public virtual new ReportTypeTable this[int index]
		{
			// The cast assumes every item in the base list is a ReportTypeTable; an item of
			// another type added through the base list throws InvalidCastException here rather
			// than at insertion.
			get { return (ReportTypeTable)base[index]; }
		}
	
		/// <summary>
		/// Gets the <see cref="OBSAVEL.Reporting.Design.ReportTypeTable"/> with the specified GUID identifier.
		/// </summary>
		/// <param name="id">The identifier of the object to retrieve.</param>
		[Generated]
		public virtual new ReportTypeTable this[Guid id]
		{
			// Lookup is by GUID identifier rather than position; the same cast rule applies, so a
			// foreign item stored under this id throws InvalidCastException.
			get { return (ReportTypeTable)base[id]; }
		}
		#endregion

		#region Override implementations
		
		/// <summary>
		/// Gets the default <see cref="ITransactionProvider"/> for this collection.
		/// </summary>
		[Generated(KeepComments=true)]
		protected override ITransactionProvider Transaction
		{
			// Transactions for this list come from ReportTypeTableData, so saving the list shares
			// that data layer's connection settings rather than any owner's.
			get { return Data.ReportTypeTableData.Transaction; }
		}
		#endregion
		#region Interactions

		/// <summary>
		/// Adds a <see cref="OBSAVEL.Reporting.Design.ReportTypeTable"/> to the end of the list.
		/// </summary>
		/// <param name="item">The item to add.</param>
		/// <returns>The index of the added item in the collection.</returns>
		[Generated]
		public virtual new int Add(ReportTypeTable item)
		{ return base.Add(item); }

		/// <summary>
		/// Determines weither or not a <see cref="OBSAVEL.Reporting.Design.ReportTypeTable"/> is in the <see cref="BusinessObjectList"/> by object reference.
		/// </summary>
		/// <param name="item">The item to search for.</param>
		/// <returns><c>true</c> if the item is in the <see cref="BusinessObjectList"/>; otherwise, <c>false</c>.</returns>
		[Generated]
		public virtual new bool Contains(ReportTypeTable item)
		{ return base.Contains(item); }

		/// <summary>
		/// Returns the index of a <see cref="OBSAVEL.Reporting.Design.ReportTypeTable"/> if it is in the <see cref="BusinessObjectList"/>.
		/// </summary>
		/// <param name="item">The item to search for.</param>
		/// <returns>The index of the <see cref="OBSAVEL.Reporting.Design.ReportTypeTable"/> in the <see cref="BusinessObjectList"/>.</returns>
		[Generated]
		public virtual new int IndexOf(ReportTypeTable item)
		{ return base.IndexOf(item); }

		/// <summary>
		/// Inserts an <see cref="OBSAVEL.Reporting.Design.ReportTypeTable"/> item at the specified index.
		/// </summary>
		/// <param name="index">The index to insert the item at.</param>
		/// <param name="item">The item to insert.</param>
		[Generated]
		public virtual new void Insert(int index, ReportTypeTable item)
		{ base.Insert(index, item); }

		/// <summary>
		/// Removes the first occurance of an <see cref="OBSAVEL.Reporting.Design.ReportTypeTable"/> item from the list.
		/// </summary>
		/// <param name="item">The item to remove.</param>
		[Generated]
		public virtual new void Remove(ReportTypeTable item)
		{ base.Remove(item); }

		/// <summary>
		/// Removes the item from the list at the specified index.
		/// </summary>
		[Generated]
		public virtual new void RemoveAt(int index)
		{ base.RemoveAt(index); }
		#endregion
	}
}

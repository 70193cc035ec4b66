/*
 * Typed list of report schema table parameters built on the Guid-keyed business object list. It
 * can be filled at once from a data reader, or given loader and persister delegates that the base
 * list calls to load and save its items. The indexers and item methods cast to or from
 * ReportSchemaTableParameter and forward to the base list. Its transactions come from the
 * table-parameter data layer.
 */
using System;
using System.Data;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design.Data;

namespace OBSAVEL.Reporting.Design
{
	#region CSLA object: ReportSchemaTableParameterList
	[Serializable]
	[GeneratedAttribute()]
	public class ReportSchemaTableParameterList : GuidBusinessObjectList
	{
		#region Constructors

		[GeneratedAttribute()]
		public ReportSchemaTableParameterList()
		{
		}

		[GeneratedAttribute()]
		public ReportSchemaTableParameterList(IDataReader data)
		{
			// Loads every row of the reader at once as ReportSchemaTableParameter items, without
			// the delegates that the other constructors pass to the base.
			BusinessObjectList.Load(this, typeof (ReportSchemaTableParameter), data);
		}


		/// <summary>
		/// The base list uses the loader to fill itself; no persisters are supplied, so only
		/// loading is configured here.
		/// </summary>
		[GeneratedAttribute()]
		public ReportSchemaTableParameterList(BusinessObject.ListLoader loader) : base(loader)
		{
		}


		[GeneratedAttribute()]
		public ReportSchemaTableParameterList(BusinessObject.ListLoader loader, string ownerPropertyName) : base(loader, ownerPropertyName)
		{
		}

		[GeneratedAttribute()]
		public ReportSchemaTableParameterList(BusinessObject.ListLoader loader, BusinessObject.ListPersister updater) : base(loader, updater)
		{
		}


		/// <summary>
		/// Separate delegates for adding and for removing, passed in that order to the base list.
		/// </summary>
		[GeneratedAttribute()]
		public ReportSchemaTableParameterList(BusinessObject.ListLoader loader, BusinessObject.ListPersister adder, BusinessObject.ListPersister remover) : base(loader, adder, remover)
		{
		}

		#endregion

		#region CSLA Properties

		[GeneratedAttribute()]
		public virtual new ReportSchemaTableParameter this[int index]
		{
			get
			{
                // Hides the base indexer; the cast throws InvalidCastException if the slot holds
                // another type.
                return (ReportSchemaTableParameter)base[index];
			}
		}

		[GeneratedAttribute()]
		public virtual new ReportSchemaTableParameter this[Guid id]
		{
			get
			{
				// Looks an item up by its Guid key through the base list; the cast behaves as in
				// the int indexer.
				return (ReportSchemaTableParameter) base[id];
			}
		}

		#endregion

        #region CSLA CRUD Methods

        [GeneratedAttribute(KeepComments=true)]
        protected override ITransactionProvider Transaction { get  {return ReportSchemaTableParameterData.Transaction;} }

		#endregion


		[GeneratedAttribute()]
		public virtual int Add(ReportSchemaTableParameter item)
		{
			// Accepting only ReportSchemaTableParameter keeps other item types from being added
			// through this type.
			return base.Add(item);
		}

		[GeneratedAttribute()]
		public virtual bool Contains(ReportSchemaTableParameter item)
		{
			return base.Contains(item);
		}

		[GeneratedAttribute()]
		public virtual int IndexOf(ReportSchemaTableParameter item)
		{
			return base.IndexOf(item);
		}

		[GeneratedAttribute()]
		public virtual void Insert(int index, ReportSchemaTableParameter item)
		{
			base.Insert(index, item);
		}

		[GeneratedAttribute()]
		public virtual void Remove(ReportSchemaTableParameter item)
		{
			base.Remove(item);
		}

		[GeneratedAttribute()]
		public virtual new void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}
	}
	#endregion
}

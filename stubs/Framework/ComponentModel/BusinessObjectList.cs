// Stand-in for the maker's framework (OBSAVEL.ComponentModel): lists of business objects, loaded and kept with their owner.
using System;
using System.Collections;
using System.Data;

namespace OBSAVEL.ComponentModel
{
	[Serializable]
	public abstract class BusinessObjectList : TransactionalBase, IList
	{
		/// <summary>Looks items up by the value of a property path; sees items added later.</summary>
		[Serializable]
		public class IndexedList
		{
			public IndexedList(BusinessObjectList list, string propertyPath) : this(list, propertyPath, false) { }
			public IndexedList(BusinessObjectList list, string propertyPath, bool ignoreCase) { throw new NotSupportedException(); }
			public object this[string key] { get { throw new NotSupportedException(); } }
		}

		readonly ArrayList items = new ArrayList();

		protected BusinessObjectList() { }
		protected BusinessObjectList(ListLoader loader) { }
		protected BusinessObjectList(ListLoader loader, string ownerPropertyName) { }
		protected BusinessObjectList(ListLoader loader, ListPersister updater) { }
		protected BusinessObjectList(ListLoader loader, ListPersister adder, ListPersister remover) { }

		public static void Load(BusinessObjectList list, Type itemType, IDataReader data) { throw new NotSupportedException(); }

		protected abstract ITransactionProvider Transaction { get; }
		public object Owner { get; set; }
		public LoadingHint LoadingHint { get; set; }

		public BusinessObject this[int index] { get { return (BusinessObject)items[index]; } set { items[index] = value; } }
		public int Add(BusinessObject item) { return items.Add(item); }
		public bool Contains(BusinessObject item) { return items.Contains(item); }
		public int IndexOf(BusinessObject item) { return items.IndexOf(item); }
		public void Insert(int index, BusinessObject item) { items.Insert(index, item); }
		public void Remove(BusinessObject item) { items.Remove(item); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void Clear() { items.Clear(); }
		public int Count { get { return items.Count; } }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public void Sort(string property, bool ascending) { throw new NotSupportedException(); }
		public void Sort(params IComparer[] comparers) { throw new NotSupportedException(); }

		#region IList
		object IList.this[int index] { get { return this[index]; } set { this[index] = (BusinessObject)value; } }
		int IList.Add(object value) { return Add((BusinessObject)value); }
		bool IList.Contains(object value) { return Contains(value as BusinessObject); }
		int IList.IndexOf(object value) { return IndexOf(value as BusinessObject); }
		void IList.Insert(int index, object value) { Insert(index, (BusinessObject)value); }
		void IList.Remove(object value) { Remove((BusinessObject)value); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		void ICollection.CopyTo(Array array, int index) { items.CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
		#endregion
	}

	[Serializable]
	public abstract class GuidBusinessObjectList : BusinessObjectList
	{
		protected GuidBusinessObjectList() { }
		protected GuidBusinessObjectList(ListLoader loader) : base(loader) { }
		protected GuidBusinessObjectList(ListLoader loader, string ownerPropertyName) : base(loader, ownerPropertyName) { }
		protected GuidBusinessObjectList(ListLoader loader, ListPersister updater) : base(loader, updater) { }
		protected GuidBusinessObjectList(ListLoader loader, ListPersister adder, ListPersister remover) : base(loader, adder, remover) { }
		public BusinessObject this[Guid id] { get { throw new NotSupportedException(); } }
	}
}

// Stand-in for the maker's framework (OBSAVEL.ComponentModel): lists of business objects, loaded and kept with their owner.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using OBSAVEL.Collections;

namespace OBSAVEL.ComponentModel
{
	/// <summary>
	/// A list of business objects. Built with a loader it loads on first use the rows of its owner's id; with
	/// persisters it is an association whose changes are sent to them; otherwise it owns its items, which its
	/// owner's commit inserts, updates and deletes.
	/// </summary>
	[Serializable]
	public abstract class BusinessObjectList : TransactionalBase, IList, IOwned
	{
		/// <summary>Looks items up by the value of a property path; sees items added later.</summary>
		[Serializable]
		public class IndexedList
		{
			readonly BusinessObjectList list;
			readonly string propertyPath;
			readonly bool ignoreCase;

			public IndexedList(BusinessObjectList list, string propertyPath) : this(list, propertyPath, false) { }

			public IndexedList(BusinessObjectList list, string propertyPath, bool ignoreCase)
			{
				this.list = list;
				this.propertyPath = propertyPath;
				this.ignoreCase = ignoreCase;
			}

			/// <summary>The first item whose value is the key, or null.</summary>
			public object this[string key]
			{
				get
				{
					foreach (object item in list)
					{
						PropertyReflector property = PropertyReflector.GetProperty(item, propertyPath);
						object value = property == null ? null : property.GetValue(item);
						if (value != null && String.Compare(Convert.ToString(value), key, ignoreCase) == 0)
							return item;
					}
					return null;
				}
			}
		}

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		ArrayList items = new ArrayList();
		/// <summary>The items as loaded or last committed.</summary>
		ArrayList committed = new ArrayList();
		ListLoader loader;
		string ownerPropertyName;
		ListPersister updater, adder, remover;
		bool loaded;

		protected BusinessObjectList() { loaded = true; }
		protected BusinessObjectList(ListLoader loader) { this.loader = loader; }
		protected BusinessObjectList(ListLoader loader, string ownerPropertyName) { this.loader = loader; this.ownerPropertyName = ownerPropertyName; }
		protected BusinessObjectList(ListLoader loader, ListPersister updater) { this.loader = loader; this.updater = updater; }
		protected BusinessObjectList(ListLoader loader, ListPersister adder, ListPersister remover) { this.loader = loader; this.adder = adder; this.remover = remover; }

		/// <summary>Reads every row of the reader into the list, as objects of the item type or of the subclass a row names.</summary>
		public static void Load(BusinessObjectList list, Type itemType, IDataReader data)
		{
			while (data != null && data.Read())
				list.items.Add(BusinessObject.FromRow(itemType, data));
			list.committed = new ArrayList(list.items);
			list.loaded = true;
		}

		protected abstract ITransactionProvider Transaction { get; }
		public object Owner { get; set; }
		public LoadingHint LoadingHint { get; set; }

		/// <summary>Whether the owner's commit saves the list: it loads from its owner (a list without a loader is a plain collection).</summary>
		internal bool IsOwned { get { return loader != null; } }

		public BusinessObject this[int index]
		{
			get { EnsureLoaded(); return (BusinessObject)items[index]; }
			set { EnsureLoaded(); items[index] = value; Adopt(value); }
		}

		public int Add(BusinessObject item)
		{
			EnsureLoaded();
			int index = items.Add(item);
			Adopt(item);
			Renumber();
			return index;
		}

		public void Insert(int index, BusinessObject item)
		{
			EnsureLoaded();
			items.Insert(index, item);
			Adopt(item);
			Renumber();
		}

		public void Remove(BusinessObject item) { EnsureLoaded(); items.Remove(item); Renumber(); }
		public void RemoveAt(int index) { EnsureLoaded(); items.RemoveAt(index); Renumber(); }
		public void Clear() { EnsureLoaded(); items.Clear(); }
		public bool Contains(BusinessObject item) { EnsureLoaded(); return items.Contains(item); }
		public int IndexOf(BusinessObject item) { EnsureLoaded(); return items.IndexOf(item); }
		public int Count { get { EnsureLoaded(); return items.Count; } }
		public IEnumerator GetEnumerator() { EnsureLoaded(); return items.GetEnumerator(); }

		/// <summary>Sorts in place by the value of a property.</summary>
		public void Sort(string property, bool ascending)
		{
			Sort(new PropertyComparer(ItemType, property, ascending));
		}

		/// <summary>Sorts in place by the first comparer that tells two items apart; keeps the order of equal items.</summary>
		public void Sort(params IComparer[] comparers)
		{
			EnsureLoaded();
			items = new ArrayList(items.Cast<object>().OrderBy(item => item, Comparer<object>.Create(delegate (object x, object y)
			{
				foreach (IComparer comparer in comparers)
				{
					int result = comparer.Compare(x, y);
					if (result != 0)
						return result;
				}
				return 0;
			})).ToList());
			Renumber();
		}

		/// <summary>The item type: the type of the most derived public int indexer.</summary>
		Type ItemType
		{
			get
			{
				for (Type type = GetType(); type != typeof(BusinessObjectList); type = type.BaseType)
					foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						if (property.GetIndexParameters().Length == 1 && property.GetIndexParameters()[0].ParameterType == typeof(int))
							return property.PropertyType;
				return typeof(BusinessObject);
			}
		}

		/// <summary>Loads the owner's rows on first use; a list of a new owner starts empty.</summary>
		void EnsureLoaded()
		{
			BusinessObject owner = Owner as BusinessObject;
			if (loaded || owner == null)
				return;
			loaded = true;
			if (owner.IsNew)
				return;
			try
			{
				IdentifierList ids = new IdentifierList();
				ids.Add(owner.GetId());
				using (IDataReader data = loader(ids))
					Load(this, ItemType, data);
			}
			catch
			{
				items.Clear();
				loaded = false;
				throw;
			}
			PropertyInfo sequence = items.Count > 0 ? SequenceProperty((BusinessObject)items[0]) : null;
			if (sequence != null)
			{
				items = new ArrayList(items.Cast<object>().OrderBy(item => sequence.GetValue(item, null)).ToList());
				committed = new ArrayList(items);
			}
		}

		/// <summary>Sets the item's owner property to the owner.</summary>
		void Adopt(BusinessObject item)
		{
			PropertyInfo property = item == null ? null : OwnerProperty(item);
			if (property != null && property.CanWrite && property.GetValue(item, null) != Owner)
				property.SetValue(item, Owner, null);
		}

		/// <summary>Keeps the [Ordered] property of the items equal to their position.</summary>
		void Renumber()
		{
			for (int i = 0; i < items.Count; i++)
			{
				BusinessObject item = (BusinessObject)items[i];
				PropertyInfo sequence = SequenceProperty(item);
				if (sequence != null && !Equals(sequence.GetValue(item, null), i))
					sequence.SetValue(item, i, null);
			}
		}

		/// <summary>The item's property that refers to the owner: the one named at construction, or the [Owner] one that fits.</summary>
		PropertyInfo OwnerProperty(BusinessObject item)
		{
			if (Owner == null)
				return null;
			if (ownerPropertyName != null)
				return FindProperty(item.GetType(), ownerPropertyName);
			return item.GetType().GetProperties(Members).FirstOrDefault(p => Attribute.IsDefined(p, typeof(OwnerAttribute)) && p.PropertyType.IsInstanceOfType(Owner));
		}

		/// <summary>The property named by [Ordered] on the item's owner property.</summary>
		PropertyInfo SequenceProperty(BusinessObject item)
		{
			PropertyInfo owner = OwnerProperty(item);
			OrderedAttribute ordered = owner == null ? null : (OrderedAttribute)Attribute.GetCustomAttribute(owner, typeof(OrderedAttribute));
			return ordered == null ? null : FindProperty(item.GetType(), ordered.Property);
		}

		static PropertyInfo FindProperty(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (property != null)
					return property;
			}
			return null;
		}

		/// <summary>
		/// Saves the changes for the owner's commit. An association list sends the ids added and removed to its
		/// persisters; a list that owns its items deletes the removed ones and saves the others. With delete, all
		/// items are deleted.
		/// </summary>
		internal void Save(BusinessObject owner, HashSet<object> done, bool delete)
		{
			if (delete)
				EnsureLoaded();
			if (!loaded || (delete && (adder != null || updater != null)))
				return;
			if (adder != null || updater != null)
			{
				Identifier ownerId = new Identifier(owner.GetId());
				IdentifierList added = Ids(items, committed), removed = Ids(committed, items);
				if (updater != null && added.Count + removed.Count > 0)
					updater(ownerId, Ids(items, new ArrayList()));
				if (remover != null && removed.Count > 0)
					remover(ownerId, removed);
				if (adder != null && added.Count > 0)
					adder(ownerId, added);
			}
			else
			{
				foreach (BusinessObject item in committed)
					if (delete || !items.Contains(item))
						item.Save(done, true);
				if (!delete)
					Renumber();
				foreach (BusinessObject item in items)
					item.Save(done, delete);
			}
			committed = new ArrayList(items);
		}

		/// <summary>The ids of the items that are not in except.</summary>
		static IdentifierList Ids(ArrayList list, ArrayList except)
		{
			IdentifierList ids = new IdentifierList();
			foreach (BusinessObject item in list)
				if (!except.Contains(item))
					ids.Add(item.GetId());
			return ids;
		}

		/// <summary>An empty list like this one for a clone of the owner; with the [Clone] attribute, it holds clones of the items.</summary>
		internal BusinessObjectList CloneFor(BusinessObject owner, CloneAttribute clone)
		{
			BusinessObjectList copy = (BusinessObjectList)Activator.CreateInstance(GetType(), true);
			copy.loader = loader;
			copy.ownerPropertyName = ownerPropertyName;
			copy.updater = updater;
			copy.adder = adder;
			copy.remover = remover;
			copy.Owner = owner;
			copy.loaded = clone != null;
			if (clone != null)
				foreach (BusinessObject item in this)
					copy.Add((BusinessObject)item.Clone(clone.IsNew, true));
			return copy;
		}

		#region IList
		object IList.this[int index] { get { return this[index]; } set { this[index] = (BusinessObject)value; } }
		int IList.Add(object value) { return Add((BusinessObject)value); }
		bool IList.Contains(object value) { return Contains(value as BusinessObject); }
		int IList.IndexOf(object value) { return IndexOf(value as BusinessObject); }
		void IList.Insert(int index, object value) { Insert(index, (BusinessObject)value); }
		void IList.Remove(object value) { Remove((BusinessObject)value); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		void ICollection.CopyTo(Array array, int index) { EnsureLoaded(); items.CopyTo(array, index); }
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

		/// <summary>The item with the id, or null.</summary>
		public BusinessObject this[Guid id]
		{
			get
			{
				foreach (BusinessObject item in this)
					if (id.Equals(item.GetId()))
						return item;
				return null;
			}
		}
	}
}

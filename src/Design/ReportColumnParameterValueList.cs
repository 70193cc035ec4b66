/*
 * Keeps a typed list of ReportColumnParameterValue items on top of GuidBusinessObjectList, which
 * holds the storage and Guid lookup. This class casts base results to the item type and adds
 * lookup by parameter name through a lazily built index. Constructors either fill the list from an
 * IDataReader or pass loader and persister objects to the base.
 */
namespace OBSAVEL.Reporting.Design {
	using System;
	using System.Data;
	using OBSAVEL.Data;
	using OBSAVEL.ComponentModel;
	using OBSAVEL.ComponentModel.Rules;
	using OBSAVEL.Reporting.Design.Data;

	[Serializable, Generated()]
	public class ReportColumnParameterValueList : GuidBusinessObjectList {
		/// <summary>
		/// Marked NonSerialized, so a deserialized list starts with a null index and builds it
		/// again on the next name lookup.
		/// </summary>
		[NonSerialized]
		private IndexedList nameIndex;

		public ReportColumnParameterValue this[string name] {
			get {
				// Built on first use over this list, keyed by each item's "Parameter.Name" path.
				if (nameIndex == null) nameIndex = new IndexedList(this, "Parameter.Name", true);
				return (ReportColumnParameterValue) nameIndex[name];
			}
		}

		[Generated()]
		public ReportColumnParameterValueList() {}
		[Generated()]
		public ReportColumnParameterValueList(IDataReader data) {
			// Fills the list from the reader as ReportColumnParameterValue items.
			Load(this, typeof(ReportColumnParameterValue), data);
		}
		[Generated()]
		public ReportColumnParameterValueList(ListLoader loader) : base(loader) {}
		[Generated()]
		public ReportColumnParameterValueList(ListLoader loader, string ownerPropertyName) : base(loader, ownerPropertyName) {}
		[Generated()]
		public ReportColumnParameterValueList(ListLoader loader, ListPersister updater) : base(loader, updater) {}
		[Generated()]
		public ReportColumnParameterValueList(ListLoader loader, ListPersister adder, ListPersister remover) : base(loader, adder, remover) {}

		/// <summary>
		/// Hides the base indexer to return the typed item; the cast throws InvalidCastException if
		/// the base holds another non-null type.
		/// </summary>
		[Generated()]
		public new virtual ReportColumnParameterValue this[int index] {
			get { return (ReportColumnParameterValue) base[index]; }
		}
		[Generated()]
		public new virtual ReportColumnParameterValue this[Guid id] {
			get { return (ReportColumnParameterValue) base[id]; }
		}

		/// <summary>
		/// Uses the transaction provider exposed by ReportColumnParameterValueData.
		/// </summary>
		[Generated(KeepComments = true)]
		protected override ITransactionProvider Transaction {
			get { return ReportColumnParameterValueData.Transaction; }
		}

		/// <summary>
		/// Typed pass-throughs to the base list, hiding its members for callers of this type.
		/// </summary>
		[Generated()]
		public new virtual int Add(ReportColumnParameterValue item) {
			return base.Add(item);
		}

		[Generated()]
		public new virtual bool Contains(ReportColumnParameterValue item) {
			return base.Contains(item);
		}

		[Generated()]
		public new virtual int IndexOf(ReportColumnParameterValue item) {
			return base.IndexOf(item);
		}

		[Generated()]
		public new virtual void Insert(int index, ReportColumnParameterValue item) {
			base.Insert(index, item);
		}

		[Generated()]
		public new virtual void Remove(ReportColumnParameterValue item) {
			base.Remove(item);
		}

		[Generated()]
		public new virtual void RemoveAt(int index) {
			base.RemoveAt(index);
		}
	}
}

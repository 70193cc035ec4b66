using System;
using System.Data;

using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design.Data;

namespace OBSAVEL.Reporting.Design
{
    /// <summary>
    /// Provides generated strongly-typed accessor for instances of the 
    ///    <see cref="ReportSchemaOperator"/> collection.
    /// </summary>
    [Serializable]
    [Generated]
    public class ReportSchemaOperatorList 
        : GuidBusinessObjectList
    {
        /// <summary>
        /// Marked non-serialized because the index is only a cache over the items; after
        /// deserialization it is null and the name indexer rebuilds it on next use.
        /// </summary>
        [NonSerialized]
        private BusinessObjectList.IndexedList nameIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSchemaOperatorList"/> class.
        /// </summary>
        [Generated]
        public ReportSchemaOperatorList()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSchemaOperatorList" /> class
        /// </summary>
        /// <param name="data">The data source to load the instance from.</param>
        [Generated]
        public ReportSchemaOperatorList(IDataReader data)
        {
            // This overload does not chain to a base constructor with a loader; the rows are read
            // at once from the reader, and each one is materialised as a ReportSchemaOperator.
            Load(this, typeof(ReportSchemaOperator), data);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSchemaOperatorList"/> class
        /// </summary>
        /// <param name="loader">A delegate method for loading object values</param>
        [Generated]
        public ReportSchemaOperatorList(BusinessObject.ListLoader loader) : base(loader) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSchemaOperatorList"/> class
        /// </summary>
        /// <param name="loader">A delegate method for loading object values</param>
        /// <param name="ownerPropertyName">
        /// The name of the owner property used in list cloning
        /// </param>
        [Generated]
        public ReportSchemaOperatorList(BusinessObject.ListLoader loader, string ownerPropertyName) : base(loader, ownerPropertyName) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSchemaOperatorList"/> class
        /// </summary>
        /// <param name="loader">A delegate method for loading object values</param>
        /// <param name="updater">
        /// A delegate method for persisting object values</param>
        [Generated]
        public ReportSchemaOperatorList(BusinessObject.ListLoader loader, BusinessObject.ListPersister updater) : base(loader, updater) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSchemaOperatorList"/> class
        /// </summary>
        /// <param name="loader">A delegate method for loading object values</param>
        /// <param name="adder">A delegate method for persisting object addition</param>
        /// <param name="remover">A delegate method for persisting object removal</param>
        [Generated]
        public ReportSchemaOperatorList(
            BusinessObject.ListLoader loader,
            BusinessObject.ListPersister adder,
            BusinessObject.ListPersister remover)
            : base(
                loader,
                adder,
                remover) { }



        /// <summary>
        /// Retrieves the item from the ReportSchemaOperatorList with the specified Name
        /// </summary>
        [Generated]
        public virtual new ReportSchemaOperator this[string name]
        {
            get
            {
                // The name index is built on first lookup, not at construction, so lists never
                // searched by name skip the cost of indexing.
                if (nameIndex == null)
                    nameIndex = new BusinessObjectList.IndexedList(this, "Name");

                // The result is cast to ReportSchemaOperator, so every item in the list must be of
                // that type or this lookup throws InvalidCastException.
                return (ReportSchemaOperator)nameIndex[name];
            }
        }

        /// <summary>
        /// Retrieves the ReportSchemaOperator from the ReportSchemaOperatorList
        ///    at the specified index.
        /// </summary>
        [Generated]
        public new virtual ReportSchemaOperator this[int index]
        {
            get
            {
                // The base list is untyped; the cast enforces the single element type that this
                // class exposes.
                return (ReportSchemaOperator)base[index];
            }
        }

        /// <summary>
        /// Retrieves the ReportSchemaOperator from the ReportSchemaOperatorList
        ///    with the specified ID.
        /// </summary>
        [Generated]
        public new virtual ReportSchemaOperator this[System.Guid id]
        {
            get
            {
                // Lookup by unique id goes through the base list's Guid indexer; the cast assumes
                // that every stored item is a ReportSchemaOperator.
                return (ReportSchemaOperator)base[id];
            }
        }

        /// <summary>
        /// Gets the <see cref="ITransactionProvider" /> instance which is used
        ///    for managing instance transaction lifecycles.
        /// </summary>
        [Generated(KeepComments = true)]
        protected override ITransactionProvider Transaction
        {
            // The list shares the transaction provider of ReportSchemaOperatorData, so additions
            // and removals take part in the same transaction as the data layer for this type.
            get { return ReportSchemaOperatorData.Transaction; }
        }

        /// <summary>
        /// Adds an item to the list.
        /// </summary>
        /// <param name="item">The item to add.</param>
        /// <returns>
        /// The index at which the value has been added.
        ///    <para>
        /// -1 if the value could not be added.
        ///    </para>
        /// </returns>
        [Generated]
        public virtual int Add(ReportSchemaOperator item)
        {
            // The typed parameter keeps other business object types out of the list when this
            // overload is called, while the base handles the add and returns its index.
            return base.Add(item);
        }

        /// <summary>
        /// Indicates whether an item exists in the list.
        /// </summary>
        /// <returns>True if the item exists, False otherwise.</returns>
        [Generated]
        public virtual bool Contains(ReportSchemaOperator item)
        {
            return base.Contains(item);
        }

        /// <summary>
        /// Returns the index of an item in the list.
        /// </summary>
        /// <param name="item">The item to retrieve the index for.</param>
        [Generated]
        public virtual int IndexOf(ReportSchemaOperator item)
        {
            return base.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item into the list
        /// </summary>
        [Generated]
        public virtual void Insert(int index, ReportSchemaOperator item)
        {
            // Insertion is typed in the same way as Add, so items reached through the typed
            // indexers keep the expected type.
            base.Insert(index, item);
        }

        /// <summary>
        /// Removes an item from the list
        /// </summary>
        [Generated]
        public virtual void Remove(ReportSchemaOperator item)
        {
            base.Remove(item);
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        [Generated]
        public virtual new void RemoveAt(int index)
        {
            // Declared with new so that the typed list exposes RemoveAt as virtual, while the
            // removal itself is left to the base list.
            base.RemoveAt(index);
        }
    }
}

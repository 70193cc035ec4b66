/*
 * Wraps GuidBusinessObjectList so that it holds Report objects, with typed Add, Insert, Remove and
 * lookup members that forward straight to the base list. Constructors either fill the list at once
 * from an open data reader or pass loader and persister delegates to the base class, which decides
 * when they run. The list's Transaction property returns the provider of ReportData, so the list's
 * database work shares that data class's transaction.
 */
namespace OBSAVEL.Reporting.Design
{
    using System;
    using System.Data.SqlTypes;
    using OBSAVEL.Reporting.Design.Data;
    using OBSAVEL.ComponentModel;
    
    
    #region OBSAVEL.Reporting.Design.ReportList
    // This class contains a collection of individual instances of the Report
    // class.
    #region Entity Type
    [Serializable()]
    [Generated()]
    #endregion // Entity Type
    public class ReportList : OBSAVEL.ComponentModel.GuidBusinessObjectList
    {
        #region Methods
        
        #region Other Methods
        /// <summary>
        /// Forwards to the base sort, naming the Report property to order by and whether the order
        /// is ascending.
        /// </summary>
        public void Sort(string property, bool ascending)
        {
            base.Sort(property, ascending);
        }
        #endregion // Other Methods
        #region Constructors
        [Generated()]
        public ReportList() : 
                base()
        {
        }
        
        [Generated()]
        public ReportList(System.Data.IDataReader data) : 
                base()
        {
            // Reads the rows of the given reader into this list as Report instances during
            // construction, so the reader must still be open when this constructor is called.
            Load(this, typeof(Report), data);
        }
        
        [Generated()]
        public ReportList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader) : 
                base(loader)
        {
        }
        
        [Generated()]
        public ReportList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, string ownerPropertyName) : 
                base(loader, ownerPropertyName)
        {
        }
        
        /// <summary>
        /// Takes a single persister, while the next overload takes separate adder and remover
        /// delegates.
        /// </summary>
        [Generated()]
        public ReportList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister updater) : 
                base(loader, updater)
        {
        }
        
        [Generated()]
        public ReportList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister adder, OBSAVEL.ComponentModel.BusinessObject.ListPersister remover) : 
                base(loader, adder, remover)
        {
        }
        #endregion // Constructors
        #endregion // Methods
        #region Properties
        [Generated()]
        public virtual Report this[int index]
        {
            get
            {
                // The cast throws InvalidCastException if the base list holds an item that is not
                // a Report.
                return ((Report)(base[index]));
            }
        }
        
        [Generated()]
        public virtual Report this[System.Guid id]
        {
            get
            {
                // Looks an item up by its Guid identifier instead of by position; the base indexer
                // decides what a missing id yields.
                return ((Report)(base[id]));
            }
        }
        
        /// <summary>
        /// Gets the transaction that a transactional list participates in.
        /// </summary>
        /// <value>
        /// A database transaction that the list participates in for all of its
        /// database access operations.
        /// </value>
        /// <seealso cref="OBSAVEL.ComponentModel::TransactionalBase">ComponentModel.TransactionalBase</seealso>
        [Generated(KeepComments=true)]
        protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction
        {
            get
            {
                // Returns the static transaction provider of ReportData instead of one owned by
                // the list.
                return Data.ReportData.Transaction;
            }
        }
        #endregion // Properties
        #region Methods
        #region List implementation methods
        /// <summary>
        /// These wrappers only add compile-time type checking; each call goes unchanged to the base
        /// list.
        /// </summary>
        [Generated()]
        public virtual int Add(Report item)
        {
            return base.Add(item);
        }
        
        [Generated()]
        public virtual bool Contains(Report item)
        {
            return base.Contains(item);
        }
        
        [Generated()]
        public virtual int IndexOf(Report item)
        {
            return base.IndexOf(item);
        }
        
        [Generated()]
        public virtual void Insert(int index, Report item)
        {
            base.Insert(index, item);
        }
        
        [Generated()]
        public virtual void Remove(Report item)
        {
            base.Remove(item);
        }
        
        [Generated()]
        public virtual void RemoveAt(int index)
        {
            base.RemoveAt(index);
        }
        #endregion // List implementation methods
        #endregion // Methods
    }
    #endregion // OBSAVEL.Reporting.Design.ReportList
}

/*
 * A typed list of ReportSchemaJoinMultiplicity objects built over the untyped BusinessObjectList.
 * Its constructors either load rows from a data reader straight away or pass loader and persister
 * delegates to the base class for it to use. The indexer and the Add, Contains, IndexOf, Insert
 * and Remove methods cast between the element type and BusinessObject and then call the base.
 * Transaction is taken from ReportSchemaJoinMultiplicityData, the same provider the element type's
 * data class exposes.
 */
#pragma warning disable

namespace OBSAVEL.Reporting.Design
{
    
    
    /// <summary>
    /// This type represents a list of ReportSchemaJoinMultiplicity business objects.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
    public class ReportSchemaJoinMultiplicityList : global::OBSAVEL.ComponentModel.BusinessObjectList
    {
        
        /// <summary>
        /// Creates an empty list with no loader or persisters.
        /// </summary>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaJoinMultiplicityList()
        {
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaJoinMultiplicityList(global::System.Data.IDataReader data)
        {
            // Fills the list at once by reading each row of the reader as a
            // ReportSchemaJoinMultiplicity through BusinessObjectList.Load.
            global::OBSAVEL.ComponentModel.BusinessObjectList.Load(this, typeof(global::OBSAVEL.Reporting.Design.ReportSchemaJoinMultiplicity), data);
        }
        
        /// <summary>
        /// The loader, owner property name, updater, adder and remover are passed unchanged to the
        /// base, which decides when each one is called.
        /// </summary>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaJoinMultiplicityList(global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader) : 
                base(loader)
        {
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaJoinMultiplicityList(global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, string ownerPropertyName) : 
                base(loader, ownerPropertyName)
        {
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaJoinMultiplicityList(global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, global::OBSAVEL.ComponentModel.BusinessObject.ListPersister updater) : 
                base(loader, updater)
        {
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaJoinMultiplicityList(global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, global::OBSAVEL.ComponentModel.BusinessObject.ListPersister adder, global::OBSAVEL.ComponentModel.BusinessObject.ListPersister remover) : 
                base(loader, adder, remover)
        {
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual new global::OBSAVEL.Reporting.Design.ReportSchemaJoinMultiplicity this[int index]
        {
            get
            {
                return ((global::OBSAVEL.Reporting.Design.ReportSchemaJoinMultiplicity)(base[index]));
            }
            set
            {
                base[index] = ((global::OBSAVEL.ComponentModel.BusinessObject)(value));
            }
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override global::OBSAVEL.ComponentModel.ITransactionProvider Transaction
        {
            get
            {
                // Uses the same transaction provider as the ReportSchemaJoinMultiplicity data
                // layer.
                return global::OBSAVEL.Reporting.Design.Data.ReportSchemaJoinMultiplicityData.Transaction;
            }
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual int Add(global::OBSAVEL.Reporting.Design.ReportSchemaJoinMultiplicity item)
        {
            return base.Add(((global::OBSAVEL.ComponentModel.BusinessObject)(item)));
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual bool Contains(global::OBSAVEL.Reporting.Design.ReportSchemaJoinMultiplicity item)
        {
            return base.Contains(((global::OBSAVEL.ComponentModel.BusinessObject)(item)));
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual int IndexOf(global::OBSAVEL.Reporting.Design.ReportSchemaJoinMultiplicity item)
        {
            return base.IndexOf(((global::OBSAVEL.ComponentModel.BusinessObject)(item)));
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual void Insert(int index, global::OBSAVEL.Reporting.Design.ReportSchemaJoinMultiplicity item)
        {
            base.Insert(index, ((global::OBSAVEL.ComponentModel.BusinessObject)(item)));
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual void Remove(global::OBSAVEL.Reporting.Design.ReportSchemaJoinMultiplicity item)
        {
            base.Remove(((global::OBSAVEL.ComponentModel.BusinessObject)(item)));
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual void RemoveAt(int index)
        {
            // Only calls the base, with no extra check on the index.
            base.RemoveAt(index);
        }
    }
}
#pragma warning restore

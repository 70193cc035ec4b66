/*
 * A strongly typed list of ReportSchemaDataType objects, built on the plain business object list
 * rather than the Guid-keyed one, which matches that type's single-character keys. Members cast or
 * narrow their type and then defer to the base. Transaction returns
 * ReportSchemaDataTypeData.Transaction, so the list uses the data class's shared provider. A
 * reader passed to the constructor is loaded at once, and the other constructors pass their loader
 * and persister delegates straight through.
 */
using System;
using static OBSAVEL.ComponentModel.TransactionalBase;
using OBSAVEL.Reporting.Design.Data;

namespace OBSAVEL.Reporting.Design {
    [Serializable()]
    [OBSAVEL.ComponentModel.GeneratedAttribute()]
    public class ReportSchemaDataTypeList : OBSAVEL.ComponentModel.BusinessObjectList {

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaDataTypeList() : 
                base() {
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaDataTypeList(System.Data.IDataReader data) {
            // Loads straight from the reader by giving Load this list and the ReportSchemaDataType
            // element type. The implicit base() call has already run.
            OBSAVEL.ComponentModel.BusinessObjectList.Load(this, typeof(ReportSchemaDataType), data);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaDataTypeList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader) : 
                base(loader) {
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaDataTypeList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, string ownerPropertyName) : 
                base(loader, ownerPropertyName) {
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaDataTypeList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister updater) : 
                base(loader, updater) {
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaDataTypeList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister adder, OBSAVEL.ComponentModel.BusinessObject.ListPersister remover) : 
                base(loader, adder, remover) {
        }

        /// <summary>
        /// Only a positional indexer exists here, since there is no Guid key. The setter's
        /// ReportSchemaDataType parameter limits what can be stored through it. The getter's cast
        /// throws InvalidCastException if another type was placed in the list through the base.
        /// </summary>
        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual ReportSchemaDataType this[int index] {
            get {
                return ((ReportSchemaDataType)(base[index]));
            }
            set {
                base[index] = value;
            }
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction {
            // Returns the data class's provider, so this list and ReportSchemaDataTypeData hand
            // out the same one.
            get {
                return ReportSchemaDataTypeData.Transaction;
            }
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual int Add(ReportSchemaDataType item) {
            return base.Add(item);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual bool Contains(ReportSchemaDataType item) {
            return base.Contains(item);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual int IndexOf(ReportSchemaDataType item) {
            return base.IndexOf(item);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual void Insert(int index, ReportSchemaDataType item) {
            base.Insert(index, item);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual void Remove(ReportSchemaDataType item) {
            base.Remove(item);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual void RemoveAt(int index) {
            base.RemoveAt(index);
        }
    }
}

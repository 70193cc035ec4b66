/*
 * A strongly typed, Guid-keyed list of ReportSchemaColumnAllowedValue objects. Every member casts
 * or narrows its type and then defers to the base list, so loading, lookup and persistence stay in
 * the base class. The constructors differ only in what they pass on: a reader to load from at
 * once, or loader and persister delegates handed straight to the base constructor. Transaction
 * returns ReportSchemaColumnAllowedValueData.Transaction, tying the list to that data class's
 * provider.
 */
using System;
using static OBSAVEL.ComponentModel.TransactionalBase;
using OBSAVEL.Reporting.Design.Data;

namespace OBSAVEL.Reporting.Design {
    [Serializable()]
    [OBSAVEL.ComponentModel.GeneratedAttribute()]
    public class ReportSchemaColumnAllowedValueList : OBSAVEL.ComponentModel.GuidBusinessObjectList {

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaColumnAllowedValueList() : 
                base() {
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaColumnAllowedValueList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader) : 
                base(loader) {
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaColumnAllowedValueList(System.Data.IDataReader data) {
            // Loads immediately by passing this list, the element type and the reader to the
            // static Load. The implicit parameterless base constructor has already run by then.
            OBSAVEL.ComponentModel.BusinessObjectList.Load(this, typeof (ReportSchemaColumnAllowedValue), data);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaColumnAllowedValueList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister updater) : 
                base(loader, updater) {
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaColumnAllowedValueList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, string ownerPropertyName) : 
                base(loader, ownerPropertyName) {
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaColumnAllowedValueList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister adder, OBSAVEL.ComponentModel.BusinessObject.ListPersister remover) : 
                base(loader, adder, remover) {
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual ReportSchemaColumnAllowedValue this[System.Guid id] {
            get {
                return ((ReportSchemaColumnAllowedValue)(base[id]));
            }
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual ReportSchemaColumnAllowedValue this[int index] {
            get {
                return ((ReportSchemaColumnAllowedValue)(base[index]));
            }
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction {
            get {
                return ReportSchemaColumnAllowedValueData.Transaction;
            }
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual int Add(ReportSchemaColumnAllowedValue item) {
            return base.Add(item);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual bool Contains(ReportSchemaColumnAllowedValue item) {
            return base.Contains(item);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual int IndexOf(ReportSchemaColumnAllowedValue item) {
            return base.IndexOf(item);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual void Insert(int index, ReportSchemaColumnAllowedValue item) {
            base.Insert(index, item);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual void Remove(ReportSchemaColumnAllowedValue item) {
            base.Remove(item);
        }

        [OBSAVEL.ComponentModel.GeneratedAttribute()]
        public virtual void RemoveAt(int index) {
            base.RemoveAt(index);
        }
    }
}

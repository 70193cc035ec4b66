/*
 * Typed list of ReportSelectColumn items for a report. Adding a ReportTypeColumn wraps it in a new
 * select column for the list's Report. Only schema columns flagged IsSelectColumn are available.
 * Items can also be looked up by their schema column, and the list takes its transaction provider
 * from ReportSelectColumnData.
 */
namespace OBSAVEL.Reporting.Design {
    using System;
    using OBSAVEL.ComponentModel;



    [Serializable, GeneratedAttribute]
    public class ReportSelectColumnList : ReportColumnList {

        #region Override Methods
        /// <summary>
        /// Builds the wrapper and passes it to the typed Add, which returns the base list's index.
        /// </summary>
        public override int Add(ReportTypeColumn column) {
            return this.Add(new ReportSelectColumn(this.Report, column));
        }

        /// <summary>
        /// Candidate columns are filtered by the schema's IsSelectColumn flag alone.
        /// </summary>
        protected override bool IsAvailableColumn(ReportTypeColumn column) {
            return column.SchemaColumn.IsSelectColumn;
        }
        #endregion

        [GeneratedAttribute]
        public ReportSelectColumnList() {
        }
        
        [GeneratedAttribute]
        public ReportSelectColumnList(System.Data.IDataReader data) {
            // Fills the list from an open reader, creating each item as a ReportSelectColumn.
            OBSAVEL.ComponentModel.BusinessObjectList.Load(this, typeof(ReportSelectColumn), data);
        }

        [GeneratedAttribute]
        public ReportSelectColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader) : base(loader) {
        }

        [GeneratedAttribute]
        public ReportSelectColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, string ownerPropertyName) : base(loader, ownerPropertyName) {
        }

        [GeneratedAttribute]
        public ReportSelectColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister updater) : base(loader, updater) {
        }

        [GeneratedAttribute]
        public ReportSelectColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister adder, OBSAVEL.ComponentModel.BusinessObject.ListPersister remover) : base(loader, adder, remover) {
        }
        
        [GeneratedAttribute]
        public new virtual ReportSelectColumn this[int index] {
            get {
                return (ReportSelectColumn) base[index];
            }
            // The setter casts `this` to BusinessObjectList, so the assignment reaches that
            // class's indexer and not this hiding one.
            set {
                ((BusinessObjectList)this)[index] = value;
            }
        }

        /// <summary>
        /// Scans the items in order and returns the first whose Column equals `schemaColumn`, or
        /// null if none does; cost grows with list length. Both sides are cast to BusinessObject,
        /// so `==` is resolved for that type and not for the declared types.
        /// </summary>
        [GeneratedAttribute]
        public new virtual ReportSelectColumn this[ReportSchemaColumn schemaColumn] {
            get {
                ReportSelectColumn item;

                foreach (object obj  in this) {
                    item = (ReportSelectColumn) obj;
                    if ((BusinessObject) item.Column == (BusinessObject) schemaColumn) return item;
                }

                return null;
            }
        }

        /// <summary>
        /// List operations use the provider exposed by the select-column data class.
        /// </summary>
        [GeneratedAttribute(KeepComments=true)]
        protected override ITransactionProvider Transaction {
            get {
                return OBSAVEL.Reporting.Design.Data.ReportSelectColumnData.Transaction;
            }
        }
        
        [GeneratedAttribute]
        public virtual int Add(ReportSelectColumn item) {
            return base.Add(item);
        }
        
        [GeneratedAttribute]
        public virtual bool Contains(ReportSelectColumn item) {
            return base.Contains(item);
        }
        
        [GeneratedAttribute]
        public virtual int IndexOf(ReportSelectColumn item) {
            return base.IndexOf(item);
        }
        
        [GeneratedAttribute]
        public virtual void Insert(int index, ReportSelectColumn item) {
            base.Insert(index, item);
        }
        
        [GeneratedAttribute]
        public virtual void Remove(ReportSelectColumn item) {
            base.Remove(item);
        }
        
        [GeneratedAttribute]
        public new virtual void RemoveAt(int index) {
            base.RemoveAt(index);
        }
    }
}

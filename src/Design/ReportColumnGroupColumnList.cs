/*
 * Typed list of ReportColumnGroupColumn items for a report. Adding a ReportTypeColumn wraps it in
 * a new group column tied to the list's Report. Only schema columns flagged as group columns count
 * as available. The other members forward to ReportOrderColumnList and add casts so callers get
 * the derived type.
 */
namespace OBSAVEL.Reporting.Design {
    using System;
    using OBSAVEL.ComponentModel;



    [Serializable, GeneratedAttribute]
    public class ReportColumnGroupColumnList : ReportOrderColumnList {

        #region Override Methods
        /// <summary>
        /// Builds the wrapper and routes it through the typed Add below; the result is the index
        /// the base list reports.
        /// </summary>
        public override int Add(ReportTypeColumn column) {
            return this.Add(new ReportColumnGroupColumn(this.Report, column));
        }

        /// <summary>
        /// Candidate columns are filtered by the schema's IsGroupColumn flag alone.
        /// </summary>
        protected override bool IsAvailableColumn(ReportTypeColumn column) {
            return column.SchemaColumn.IsGroupColumn;
        }
        #endregion

        [GeneratedAttribute]
        public ReportColumnGroupColumnList() {
        }
        
        [GeneratedAttribute]
        public ReportColumnGroupColumnList(System.Data.IDataReader data) {
            // Fills the list from an open reader, creating each item as a ReportColumnGroupColumn.
            OBSAVEL.ComponentModel.BusinessObjectList.Load(this, typeof(ReportColumnGroupColumn), data);
        }

        /// <summary>
        /// This and the following constructors pass the supplied loader, owner property name and
        /// persisters straight to the base list.
        /// </summary>
        [GeneratedAttribute]
        public ReportColumnGroupColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader) : base(loader) {
        }

        [GeneratedAttribute]
        public ReportColumnGroupColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, string ownerPropertyName) : base(loader, ownerPropertyName) {
        }

        [GeneratedAttribute]
        public ReportColumnGroupColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister updater) : base(loader, updater) {
        }

        [GeneratedAttribute]
        public ReportColumnGroupColumnList(OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, OBSAVEL.ComponentModel.BusinessObject.ListPersister adder, OBSAVEL.ComponentModel.BusinessObject.ListPersister remover) : base(loader, adder, remover) {
        }
        
        /// <summary>
        /// The getter casts, so an item of any other type at `index` makes it throw
        /// InvalidCastException.
        /// </summary>
        [GeneratedAttribute]
        public new virtual ReportColumnGroupColumn this[int index] {
            get {
                return (ReportColumnGroupColumn) base[index];
            }
            set {
                base[index] = value;
            }
        }
        
        [GeneratedAttribute]
        public virtual int Add(ReportColumnGroupColumn item) {
            return base.Add(item);
        }
        
        [GeneratedAttribute]
        public virtual bool Contains(ReportColumnGroupColumn item) {
            return base.Contains(item);
        }
        
        [GeneratedAttribute]
        public virtual int IndexOf(ReportColumnGroupColumn item) {
            return base.IndexOf(item);
        }
        
        [GeneratedAttribute]
        public virtual void Insert(int index, ReportColumnGroupColumn item) {
            base.Insert(index, item);
        }
        
        [GeneratedAttribute]
        public virtual void Remove(ReportColumnGroupColumn item) {
            base.Remove(item);
        }
        
        [GeneratedAttribute]
        public new virtual void RemoveAt(int index) {
            base.RemoveAt(index);
        }
    }
}

/*
 * Holds the columns of one report and works out which schema columns could still be added to it.
 * On first read, AvailableColumnsPerReportTypeTable walks the report type's table tree starting at
 * its primary table. It keeps viewable columns that pass the subclass's IsAvailableColumn test and
 * groups them by logical table. Name clashes between merged tables are settled through
 * AllowColumnOverride and MergeTableLevel, and each group is then sorted. AvailableColumns copies
 * those groups into one flat list, and Add(string) looks a name up there and relies on a
 * subclass's Add(ReportTypeColumn) to build the report column. Both results are cached in fields
 * after their first read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBSAVEL.Business.Data;
using OBSAVEL.Collections;
using OBSAVEL.ComponentModel;
using OBSAVEL.Data;
using OBSAVEL.Data.Queries;
using OBSAVEL.Reporting.Design.Data;

namespace OBSAVEL.Reporting.Design
{
    /// <summary>
    /// Represents a list of columns in a report.
    /// </summary>
    /// <seealso cref="ReportColumn" />
    [Serializable]
    [Generated]
    public class ReportColumnList : GuidBusinessObjectList
    {
        /// <summary>
        /// Cached flat list of every available column, built from the per-table dictionary on first
        /// read of AvailableColumns.
        /// </summary>
        private ReportTypeColumnList availableColumns;
        /// <summary>
        /// Cached grouping of available columns, keyed by logical table and filled from the report
        /// type's primary table on first read.
        /// </summary>
        private Dictionary<ReportTypeTable, ReportTypeColumnList> availableColumnsPerReportTypeTable;
        
        /// <summary>
        /// Lets the static recursive walk take either this list's IsAvailableColumn or an
        /// accept-all filter.
        /// </summary>
        private delegate bool IsAvailableColumnDelegate(ReportTypeColumn c);

        [Generated]
        public ReportColumnList()
        {
        }

        [Generated]
        public ReportColumnList(IDataReader data)
        {
            // Fills the list from the reader, creating a ReportColumn for each row.
            BusinessObjectList.Load(this, typeof(ReportColumn), data);
        }

        [Generated]
        public ReportColumnList(BusinessObject.ListLoader loader) : base(loader)
        {
        }

        [Generated]
        public ReportColumnList(BusinessObject.ListLoader loader, string ownerPropertyName) : base(loader, ownerPropertyName)
        {
        }

        [Generated]
        public ReportColumnList(BusinessObject.ListLoader loader, BusinessObject.ListPersister updater) : base(loader, updater)
        {
        }

        [Generated]
        public ReportColumnList(BusinessObject.ListLoader loader, BusinessObject.ListPersister adder, BusinessObject.ListPersister remover) : base(loader, adder, remover)
        {
        }

        /// <summary>
        /// Gets the associated <see cref="Report"/>.
        /// </summary>
        public new Report Report
        {
            get
            {
                // The owner must be a Report, or this cast throws.
                return (Report) base.Owner;
            }
            set
            {
                base.Owner = value;
            }
        }

        /// <summary>
        /// Gets the column at the given index.
        /// </summary>
        [Generated]
        public virtual new ReportColumn this[int index]
        {
            get { return (ReportColumn) base[index]; }
        }

        /// <summary>
        /// Gets the column with the given id.
        /// </summary>
        [Generated]
        public virtual new ReportColumn this[Guid id]
        {
            get { return (ReportColumn) base[id]; }
        }

        [Generated(KeepComments=true)]
        protected override ITransactionProvider Transaction
        {
            get { return ReportColumnData.Transaction; }
        }

        /// <summary>
        /// Gets the columns available for display within this report.
        /// </summary>
        public virtual ReportTypeColumnList AvailableColumns
        {
            get
            {
                // The flat list depends on the dictionary property, so reading it also triggers
                // the tree walk if that has not run yet.
                if (availableColumns == null)
                {
                    availableColumns = new ReportTypeColumnList();

                    // Appends each logical table's already sorted columns in turn, so a column's
                    // position follows its group first and its sort order second.
                    foreach(KeyValuePair<ReportTypeTable, ReportTypeColumnList> rtctKVP in AvailableColumnsPerReportTypeTable)
                        Transform.Of<ReportTypeColumn>(rtctKVP.Value).Into(availableColumns);

                }
                return availableColumns;
            }
        }

        /// <summary>
        /// Gets the associated <see cref="ReportTypeColumnList" />'s associated with each ReportTypeTable represented by this report.
        /// </summary>
        public virtual Dictionary<ReportTypeTable, ReportTypeColumnList> AvailableColumnsPerReportTypeTable
        {
            get
            {
                // Needs Report and its Type set before first read. On a base-class instance this
                // throws NotImplementedException, because the walk calls IsAvailableColumn.
                if (availableColumnsPerReportTypeTable == null)
                    availableColumnsPerReportTypeTable = GetAvailableColumns(Report.Type.PrimaryTable);

                return availableColumnsPerReportTypeTable;
            }

        }

        /// <summary>
        /// Obtains the list of ReportTypeColumns that are avaible for use 
        /// by recursively browsing the tables under the provided 
        /// ReportTypeTable.
        /// </summary>
        [Obsolete("Does not allow for logically grouped schema tables. Use dictionary implementation: ReportTypeColumnList GetAvailableColumns(ReportTypeTable table)")]
        protected ReportTypeColumnList GetAvailableColumns(ReportTypeColumnList availableColumns, ReportTypeTable table)
        {
            // A hidden table is skipped together with its whole subtree. This older variant does
            // no grouping by logical table and no clash handling, so repeated names are all added.
            if (table.CanView == true)
            {
                foreach (ReportTypeColumn column in table.Columns)
                    if ((IsAvailableColumn(column)) && (column.CanView == true))
                        availableColumns.Add(column);

                foreach (ReportTypeTable childTable in table.ChildTables)
                    GetAvailableColumns(availableColumns, childTable);
            }    

            return availableColumns;
        }

        /// <summary>
        /// Obtains the list of ReportTypeColumns that are avaible for use 
        /// by recursively browsing the tables under the provided 
        /// ReportTypeTable.
        /// </summary>
        internal static Dictionary<ReportTypeTable, ReportTypeColumnList> GetAllAvailableColumns(ReportTypeTable table)
        {
            // Accepts every viewable column and skips sorting, unlike the instance overload, so it
            // can run without a list instance.
            return GetAvailableColumns(new Dictionary<ReportTypeTable, ReportTypeColumnList>(), table, c => true);

        }
        /// <summary>
        /// Obtains the list of ReportTypeColumns that are avaible for use 
        /// by recursively browsing the tables under the provided 
        /// ReportTypeTable.
        /// </summary>
        protected Dictionary<ReportTypeTable, ReportTypeColumnList> GetAvailableColumns(ReportTypeTable table)
        {
            // Uses the subclass filter, then sorts each logical table's columns.
            Dictionary<ReportTypeTable, ReportTypeColumnList> availableColumns = GetAvailableColumns(new Dictionary<ReportTypeTable, ReportTypeColumnList>(), table, this.IsAvailableColumn);

            foreach (KeyValuePair<ReportTypeTable, ReportTypeColumnList> rtctKVP in availableColumns)
            {
                ReportTypeColumnList rtcl = rtctKVP.Value;
                // Orders by Sequence and then by Name.
                rtcl.Sort(new PropertyComparer(typeof(ReportTypeColumn), "Sequence", true), new PropertyComparer(typeof(ReportTypeColumn), "Name", true));
            }
            return availableColumns;
        }

        private static Dictionary<ReportTypeTable, ReportTypeColumnList> GetAvailableColumns(Dictionary<ReportTypeTable, ReportTypeColumnList> availableColumns, ReportTypeTable table, IsAvailableColumnDelegate isAvailableColumn)
        {
            // A table that cannot be viewed contributes nothing, and neither do any of its child
            // tables.
            if (table.CanView == true)
            {
                // Several physical tables can map to the same logical table, so their columns are
                // merged into one shared list.
                if (availableColumns.ContainsKey(table.LogicalReportTypeTable) == false)
                    availableColumns.Add(table.LogicalReportTypeTable, new ReportTypeColumnList());

                foreach (ReportTypeColumn column in table.Columns)
                {
                    if ((isAvailableColumn(column)) && (column.CanView == true))
                    {
                        // Looks for a column with the same name that was already taken from
                        // another table in the same logical group.
                        ReportTypeColumn aliasedColumn = availableColumns[table.LogicalReportTypeTable].GetByName(column.Name);

                        if (aliasedColumn != null)
                        {
                            // When neither table allows overriding, a repeat within one table is
                            // kept and reported, while a clash across merged tables aborts the
                            // whole walk with an exception.
                            if ((aliasedColumn.Table.AllowColumnOverride == false) && (column.Table.AllowColumnOverride == false))
                            {
                                if (aliasedColumn.Table == column.Table)
                                {
                                    availableColumns[table.LogicalReportTypeTable].Add(column);
                                    // Only notifies, so the walk continues and the logical table
                                    // ends up with both columns of that name.
                                    Diagnostics.Notifier.NotifyAll(new Exception("The ReportTypeTable with an ID of " + column.Table.ToIdString() + " has multiple columns with the name " + column.Name + "."));
                                }
                                else 
                                    throw new Exception("Two ReportTypeTables that are merged whose ID's are " + aliasedColumn.Table.ToIdString() + " and " + column.Table.ToIdString() + " contain a column named " + column.Name + " but neither are marked for AllowColumnOverride.");
                            }
                            else if((aliasedColumn.Table.AllowColumnOverride == true) && (column.Table.MergeTableLevel > aliasedColumn.Table.MergeTableLevel))
                            {
                                // Replaces the earlier column only if its table allows overriding
                                // and the new column comes from a deeper merge level. For example,
                                // an existing column at level 1 is replaced by one at level 2, but
                                // not by another at level 1. If the existing table disallows
                                // overriding while the new one allows it, the new column is
                                // dropped.
                                availableColumns[table.LogicalReportTypeTable].Remove(aliasedColumn);
                                availableColumns[table.LogicalReportTypeTable].Add(column);
                            }
                        }
                        else
                            availableColumns[table.LogicalReportTypeTable].Add(column);
                    }
                }

                // Recursion is depth-first, so a parent's columns are always seen before its
                // children's. Which column counts as existing in a clash therefore depends on this
                // visit order.
                foreach (ReportTypeTable childTable in table.ChildTables)
                    GetAvailableColumns(availableColumns, childTable, isAvailableColumn);
            }

            return availableColumns;
        }

        /// <summary>
        /// Determines if a column should be available for this list of report columns.
        /// </summary>
        protected virtual bool IsAvailableColumn(ReportTypeColumn column)
        {
            // Every subclass must supply this filter, because the available-column properties call
            // it.
            throw new NotImplementedException("Must override IsAvailableColumn() in a sub class");
        }
    
        /// <summary>
        /// Adds a report type column to this report column list.
        /// </summary>
        virtual public int Add(ReportTypeColumn column)
        {
            // Subclasses override this to wrap the schema column in their own report column type;
            // the base list cannot choose that type.
            throw new NotSupportedException("Columns cannot be added to ReportColumnList base class instances based on the schema column.");
        }

        [Generated]
        public virtual int Add(ReportColumn item)
        {
            return base.Add(item);
        }

        /// <summary>
        /// Adds the available column with the given name to this report column list.
        /// </summary>
        public ReportColumn Add(string name)
        {
            // Looks the name up among the available columns, adds it through the subclass's
            // Add(ReportTypeColumn), and returns the column stored at the index that call reports.
            return this[Add(AvailableColumns[name])];
        }

        [Generated]
        public virtual bool Contains(ReportColumn item)
        {
            return base.Contains(item);
        }

        [Generated]
        public virtual int IndexOf(ReportColumn item)
        {
            return base.IndexOf(item);
        }

        [Generated]
        public virtual void Insert(int index, ReportColumn item)
        {
            base.Insert(index, item);
        }

        [Generated]
        public virtual void Remove(ReportColumn item)
        {
            base.Remove(item);
        }

        [Generated]
        public virtual new void RemoveAt(int index)
        {
            base.RemoveAt(index);
        }
    }
}

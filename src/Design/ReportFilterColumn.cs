using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using OBSAVEL.ComponentModel;
using OBSAVEL.Data;
using OBSAVEL.Data.Queries;
using OBSAVEL.Reporting.Design.Data;
using OBSAVEL.Text;
using ExoGraph;

namespace OBSAVEL.Reporting.Design
{
    /// <summary>
    /// Represents a filter (AKA "IN") column inside a report.
    /// </summary>
    [Serializable]
    [TypeId(ReportColumnType.FilterId)]
    [Generated(KeepComments=true)]
    public class ReportFilterColumn : ReportParameterColumn
    {

        private string filterLabel;

        [Clone(IsNew = true, Fields = true)]
        [Generated(KeepComments = true, KeepAttributes = true)]
        private ReportFilterValueList values =
            new ReportFilterValueList(new BusinessObject.ListLoader(ReportFilterValueData.GetRecordsByFilterColumn), "Filter");

        /// <summary>
        /// Required for serialization by the client/server boundaries.
        /// </summary>
        private ReportFilterColumn() : base()
        {
        }

        /// <summary>
        /// Constructs an instance of <see cref="ReportFilterColumn" /> with the given schema column.
        /// </summary>
        public ReportFilterColumn(ReportTypeColumn column)
            : base(null, column, ReportColumnType.Filter)
        {
        }

        /// <summary>
        /// Constructs an instance of <see cref="ReportFilterColumn" /> in the given report that maps to the given column defined in the report schema.
        /// </summary>
        public ReportFilterColumn(Report report, ReportTypeColumn column) : base(report, column, ReportColumnType.Filter)
        {
        }

        /// <summary>
        /// Constructs an instance of <see cref="ReportFilterColumn" /> with the given id.
        /// </summary>
        public ReportFilterColumn(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Retrieves an instance of <see cref="ReportFilterColumn" /> with the given id. The data is not loaded until it is accessed. If a current instance with the given id exists, then that instance is returned, otherwise a new instance with the given id is returned.
        /// </summary>
        public static new ReportFilterColumn GetInstance(string id)
        {
            return (ReportFilterColumn) BusinessObject.GetInstance(typeof(ReportFilterColumn), id);
        }

        /// <summary>
        /// Retrieves an instance of <see cref="ReportFilterColumn" /> with the given id. The data is not loaded until it is accessed. If a current instance with the given id exists, then that instance is returned, otherwise a new instance with the given id is returned.
        /// </summary>
        [Generated(KeepComments=true)]
        public static new ReportFilterColumn GetInstance(Guid id)
        {
            return (ReportFilterColumn) BusinessObject.GetInstance(typeof(ReportFilterColumn), id);
        }

        /// <summary>
        /// Gets the associated <see cref="ReportFilterValueList" />.
        /// </summary>
        [Generated(KeepComments=true)]
        public ReportFilterValueList Values
        {
            get 
            {
                OnPropertyGet(); 
                return this.values; 
            }
        }

        /// <summary>
        /// Gets the single associated <see cref="ReportFilterValue" /> instance if there is one or null otherwise. If the instance does not exist it will be created.
        /// </summary>
        public ReportFilterValue Value
        {
            get
            {
                // Reading Value on an empty list adds a new ReportFilterValue, so reading this
                // property changes Values.
                if (Values.Count == 0) Values.Add(new ReportFilterValue(this));
                return Values[0];
            }
        }
        
        /// <summary>
        /// Gets or sets the associated value for the <see cref="FilterLabel" /> property.
        /// </summary>
        public string FilterLabel
        {
            get { return filterLabel; }
            set { filterLabel = value; }
        }

        /// <summary>
        /// Calculates a label for the filter and returns it
        /// </summary>
        internal string CalculateFilterLabel()
        {
            StringBuilder filterLabel = new StringBuilder();

            if ( values != null )
            {
                // The operator name is lower-cased and padded with spaces. For operator name X,
                // concat word Y and values A, B and C the label is " x  'A', 'B', Y 'C'". With no
                // values only the operator part remains.
                filterLabel.Append(" " + this.Operator.Name.ToLower() + " ");

                for ( int i = 0; i < Values.Count; i++ )
                {
                    // Only the last of two or more values is preceded by the operator's
                    // ConcatExpression. A single value is written without it.
                    if ( i == 0 )
                        filterLabel.Append(" '" + Values[i].DisplayExpression + "'");
                    else if ( i == (Values.Count - 1) )
                        filterLabel.Append(", " + Operator.ConcatExpression + " '" + Values[i].DisplayExpression + "'");
                    else
                        filterLabel.Append(", '" + Values[i].DisplayExpression + "'");
                }
            }
         
            return filterLabel.ToString();
        }


        /// <summary>
        /// Registered against the Values property and run before a business operation. It sets
        /// FilterLabel from the current values, so the stored label follows them rather than being
        /// set by hand.
        /// </summary>
        private static readonly ExoRule.Rule<ReportFilterColumn> EnsureFilterLabel =
            new ExoRule.Rule<ReportFilterColumn>
            (
                ExoRule.RuleInvocationType.BeforeBusinessOperation,
                new string[] { "Values" },
                delegate(ReportFilterColumn column)
                {
                    column.FilterLabel = column.CalculateFilterLabel();
                });

        [Generated(KeepComments=true)]
        protected override ITransactionProvider Transaction
        {
            get { return ReportFilterColumnData.Transaction; }
        }

        protected override void OnBeforeDelete()
        {
            // Values are loaded by filter column, so they are cleared before the column they
            // belong to is deleted.
            Values.Clear();
        }

    }

    /// <summary>
    /// Represents a list of <see cref="ReportFilterColumn" />.
    /// </summary>
    /// <seealso cref="ReportParameterColumn" />
    [Serializable]
    [Generated]
    public class ReportFilterColumnList : ReportParameterColumnList
    {
        [Generated]
        public ReportFilterColumnList()
        {
        }

        [Generated]
        public ReportFilterColumnList(IDataReader data)
        {
            BusinessObjectList.Load(this, typeof(ReportFilterColumn), data);
        }

        [Generated]
        public ReportFilterColumnList(BusinessObject.ListLoader loader) : base(loader)
        {
        }

        [Generated]
        public ReportFilterColumnList(BusinessObject.ListLoader loader, string ownerPropertyName) : base(loader, ownerPropertyName)
        {
        }

        [Generated]
        public ReportFilterColumnList(BusinessObject.ListLoader loader, BusinessObject.ListPersister updater) : base(loader, updater)
        {
        }

        [Generated]
        public ReportFilterColumnList(BusinessObject.ListLoader loader, BusinessObject.ListPersister adder, BusinessObject.ListPersister remover) : base(loader, adder, remover)
        {
        }

        /// <summary>
        /// Gets or sets the filter column at the given index.
        /// </summary>
        [Generated]
        public virtual new ReportFilterColumn this[int index]
        {
            get { return (ReportFilterColumn) base[index]; }
            set { base[index] = value; }
        }

        [Generated(KeepComments=true)]
        protected override ITransactionProvider Transaction
        {
            get { return ReportFilterColumnData.Transaction; }
        }

        /// <summary>
        /// Adds a report type column to this report column list.
        /// </summary>
        public override int Add(ReportTypeColumn column)
        {
            // The new column takes this list's Report as its report.
            return Add(new ReportFilterColumn(Report, column));
        }

        [Generated]
        public virtual int Add(ReportFilterColumn item)
        {
            return base.Add(item);
        }

        [Generated]
        public virtual bool Contains(ReportFilterColumn item)
        {
            return base.Contains(item);
        }

        [Generated]
        public virtual int IndexOf(ReportFilterColumn item)
        {
            return base.IndexOf(item);
        }

        [Generated]
        public virtual void Insert(int index, ReportFilterColumn item)
        {
            base.Insert(index, item);
        }

        [Generated]
        public virtual void Remove(ReportFilterColumn item)
        {
            base.Remove(item);
        }

        [Generated]
        public virtual new void RemoveAt(int index)
        {
            base.RemoveAt(index);
        }

        /// <summary>
        /// Determines if a column should be available for this list of report columns.
        /// </summary>
        protected override bool IsAvailableColumn(ReportTypeColumn column)
        {
            // Only schema columns flagged as filter columns can be offered to this list.
            return column.SchemaColumn.IsFilterColumn;
        }
    }

    /// <summary>
    /// A parenthesised group of where-clause terms joined by one operator. Table filters on tables
    /// outside the from-clause partition are moved into one "in (select ...)" subquery per
    /// partition.
    /// </summary>
    public class WhereClauseTermGroup : WhereClauseTerm
    {
        bool _implicit = false;
        QueryOperator op;
        ArrayList terms = new ArrayList();

        public WhereClauseTermGroup() : base()
        {
        }

        public WhereClauseTermGroup( QueryOperator op )
            : base()
        {
            this.Operator = op;
        }

        public QueryOperator Operator
        {
            get { return op; }
            set { op = value; }
        }

        public ArrayList Terms
        {
            get { return terms; }
        }

        public bool Implicit
        {
            get { return _implicit; }
            set { _implicit = value; }
        }

        internal override string ToSql(QueryPartitioning partitioning, string indent)
        {
            // Items are wrapped in parentheses and joined by "and" only when the operator is And.
            // Any other operator value joins them with "or".
            ListBuilder list = new ListBuilder("\n(\n\t", "\n) " + ((op == QueryOperator.And) ? "and" : "or") + " (\n\t", "\n)\n");
            list.Indent = indent;

            // Add ListBuilders for each partition to add secondary table criteria.
            Hashtable partitionLists = new Hashtable();

            foreach (WhereClauseTerm subTerm in terms)
            {
                if( subTerm is WhereClauseTableFilter && ((WhereClauseTableFilter)subTerm).Expression != "" )
                {
                    QueryPartition partition = partitioning.FindPartition(((WhereClauseTableFilter)subTerm).Table);
                    // Filters on tables in the from-clause partition are written inline. Filters
                    // on other partitions are collected so that each partition needs only one
                    // subquery.
                    if (partition == partitioning.FromClausePartition)
                    {
                        list.AppendItem(subTerm.ToSql(partitioning, ""));
                    }
                    else
                    {
                        ListBuilder partitionList = (ListBuilder) partitionLists[partition];

                        if (partitionList == null)
                        {
                            // Each partition's terms are joined with the group's own operator
                            // inside that subquery's where clause.
                            partitionList = new ListBuilder("\nwhere\n(\n\t", "\n) " + ((op == QueryOperator.And) ? "and" : "or") + " (\n\t", "\n)");
                            partitionList.Indent = "\t\t";
                            partitionLists[partition] = partitionList;
                        }

                        partitionList.AppendItem(subTerm.ToSql(partitioning, ""));
                    }
                    continue;
                }

                // Nested terms are indented one level deeper. A term that yields empty SQL is
                // skipped so no empty parentheses are written.
                string sql = subTerm.ToSql(partitioning, indent + "\t" );
                if( sql == "" )
                    continue;

                list.AppendItem(sql);
            }

            // Append each of the partition lists after the primary table criteria
            foreach( DictionaryEntry rle in partitionLists )
            {
                // Partition subqueries come after all inline terms. Their order among themselves
                // follows Hashtable enumeration and is not fixed.
                QueryPartition partition = (QueryPartition) rle.Key;

                ListBuilder fromList = new ListBuilder("\nfrom\n", "", "");
                fromList.Indent = "\t\t";

                ListBuilder whereList = (ListBuilder) rle.Value;
                QueryBuilder.BuildFromSql(partition, fromList, null, null);

                // Take an And group with inline term T1 and terms T2 and T3 on partition P, where
                // L and R are P's join left and right columns. It gives "(T1) and (L in (select R
                // from ... where (T2) and (T3)))".
                list.AppendItem(
                    "{0} in \n\t(\n\t\tselect {1} {2} {3}\n\t)",
                    partition.Join.LeftColumn,
                    partition.Join.RightColumn,
                    fromList,
                    whereList);
            }

            return list.ToString();
        }

    }

    public abstract class WhereClauseTerm
    {
        internal WhereClauseTerm()
        {
        }

        /// <summary>
        /// Returns the SQL for this term at the given indent. A group treats an empty string as no
        /// condition.
        /// </summary>
        internal abstract string ToSql(QueryPartitioning partitioning, string indent);
    }

}

/*
 * Lists the query's tables and finds one by report table, by type table with parameter values, or
 * by report column. A lookup by type table alone uses a hashtable filled by Insert, which keeps
 * the last table inserted for each type table. A lookup with parameters scans the list in order.
 * Results found by report column are cached in a second hashtable.
 */
namespace OBSAVEL.Reporting.Design {
    [System.SerializableAttribute()]
    public class QueryTableList : System.Collections.CollectionBase {
        
        private System.Collections.Hashtable byColumn = new System.Collections.Hashtable();
        
        private System.Collections.Hashtable byTable = new System.Collections.Hashtable();
        
        public QueryTable this[int index] {
            get {
                return ((QueryTable)(this.List[index]));
            }
        }
        
        /// <summary>
        /// Delegates to the lookup by type table with the report table's parameter values.
        /// </summary>
        public QueryTable this[ReportTable table] {
            get {
                return this[table.Table, table.ParameterValues];
            }
        }
        
        public QueryTable this[ReportTypeTable table] {
            get {
                return ((QueryTable)(this.byTable[table]));
            }
        }
        
        public QueryTable this[ReportTypeTable table, ReportColumnParameterValueList parameters] {
            get {
                QueryTable ret = null;
                // With no parameters only the hashtable is used, so it can return a table that was
                // inserted with parameters if that table was the last one for its type table.
                if ((parameters.Count == 0)) {
                    ret = this[table];
                }
                else {
                    // Scans every table and keeps the last match. A table matches when each of its
                    // own parameter values has an equal Parameter and ValueExpression among the
                    // given ones. A table with no parameters matches any given values, because
                    // found stays true.
                    foreach (QueryTable t in this.List) {
                        if ((t.Table == table)) {
                            bool found = true;
                            foreach (ReportColumnParameterValue ownValue in t.Parameters) {
                                found = false;
                                foreach (ReportColumnParameterValue givenValue in parameters) {
                                    if (((ownValue.Parameter == givenValue.Parameter) 
                                                && (ownValue.ValueExpression == givenValue.ValueExpression))) {
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found) {
                                    break;
                                }
                            }
                            if (found) {
                                ret = t;
                            }
                        }
                    }
                }
                return ret;
            }
        }
        
        public QueryTable this[ReportColumn column] {
            get {
                QueryTable ret = ((QueryTable)(this.byColumn[column]));
                // A miss is not cached and is searched again next time. A hit stays cached even if
                // more tables are inserted later.
                if ((ret == null)) {
                    ret = this[column.Table, column.ParameterValues];
                    if ((ret != null)) {
                        this.byColumn.Add(column, ret);
                    }
                }
                return ret;
            }
        }
        
        /// <summary>
        /// Overwrites any earlier byTable entry for the same type table, so that lookup returns the
        /// latest insert.
        /// </summary>
        internal void Insert(int index, QueryTable t) {
            this.List.Insert(index, t);
            this.byTable[t.Table] = t;
        }
    }
}

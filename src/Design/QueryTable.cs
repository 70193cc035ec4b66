using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace OBSAVEL.Reporting.Design {
	[Serializable]
	public class QueryTable {
		private QueryTableJoin join;
		private ReportTypeTable table;
		/// <summary>
		/// Contains QueryColumn objects appearing in the select clause.
		/// </summary>
		private QueryColumnList columns = new QueryColumnList();
		private ArrayList whereFilters = new ArrayList();
		private ArrayList havingFilters = new ArrayList();

		/// <summary>
		/// True if this table has any order expression assigned 
		/// </summary>
		private bool hasOrderColumns = false;

		/// <summary>
		/// client-defined alias to this table object.
		/// </summary>
		private string alias;

		private ReportColumnParameterValueList parameters;

		/// <summary>
		/// Takes the table and parameter values from the report column, so two columns with
		/// different parameters give different default aliases.
		/// </summary>
		public QueryTable(ReportColumn column) : this(column.Table, column.ParameterValues) { }

		public QueryTable(ReportTypeTable table) : this(table, null) { }

		public QueryTable(ReportTypeTable table, ReportColumnParameterValueList parameters) {
			this.table = table;
			// Null parameters become an empty list so DefaultAlias and Parameters never see null.
			this.parameters = parameters == null ? new ReportColumnParameterValueList() : parameters;
		}

		internal QueryTableJoin Join {
			get {
				return join;
			}
		}

		internal void SetLeftTable(QueryTable leftTable) {
			// Each table records only the table to its left; the join is made again on every call.
			join = new QueryTableJoin(leftTable, this);
		}

		public ReportTypeTable Table {
			get {
				return table;
			}
		}

		public bool HasOrderColumns {
			get { return hasOrderColumns; }
			set { hasOrderColumns = value; }
		}

		public QueryColumnList Columns {
			get { return columns; }
		}

		public ArrayList WhereFilters {
			get { return whereFilters; }
		}

		public ArrayList HavingFilters {
			get { return havingFilters; }
		}

		public string DefaultAlias {
			get {
				// Short table name plus each parameter's display text, then cleaned; e.g. table
				// "ReportType" with parameter "2" gives "rt_2".
				string name = QueryNamespace.ToShortName(table.Name);
				foreach (ReportColumnParameterValue parameter in parameters) {
					name += "_" + parameter.DisplayExpression;
				}
				return QueryNamespace.ToVarName(name);
			}
		}

		public string Alias {
			get { return alias; }
		}

		internal void SetAlias(QueryNamespace ns, string suggestedAlias) {
			if (alias != null) throw new InvalidOperationException("An alias has already been assigned to this table.");
			alias = ns.Add(suggestedAlias);
		}

		public ReportColumnParameterValueList Parameters {
			get { return parameters; }
		}

		/// <summary>
		/// Converts the given expression to SQL by substituting in the
		/// the correct alias where needed. The expression may reference tables
		/// by one of the following methods: using {this}, or simply by
		/// specifying a column name which is not qualified and does not 
		/// match any of the valid SQL keywords (like "select").
		/// </summary>
		internal string ToSql(string expression) {
			// A bare column name is prefixed with the alias; anything else has only its {this}
			// markers replaced. With a null alias this gives ".name".
			if (QueryBuilder.IsUnqualifiedColumn(expression)) return Alias + "." + expression;
			else return tableAliasRef.Replace(expression, Alias);
		}

		private static readonly Regex tableAliasRef = new Regex(@"{this}", RegexOptions.IgnoreCase | RegexOptions.Compiled);

	} // class QueryTable
}

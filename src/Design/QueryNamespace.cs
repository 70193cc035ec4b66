using System;
using System.Collections;
using System.Text.RegularExpressions;
using OBSAVEL.Collections;

namespace OBSAVEL.Reporting.Design {
	/// <summary>
	/// Tracks the aliases already used in one query, compared case-insensitively as SQL Server
	/// compares identifiers, so that no two tables or columns get the same alias.
	/// </summary>
	[Serializable]
	class QueryNamespace {

		private Hashtable names = new Hashtable(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Cleans the name into an identifier, makes it unique, then reserves it; the reservation
		/// means calling Add twice with the same name gives "name" and then "name1".
		/// </summary>
		public string Add(string name) {
			string uniqueName = ToUniqueName(ToVarName(name));
			names.Add(uniqueName, true);
			return uniqueName;
		}

		public bool Contains(string name) {
			// Reserved words count as taken even though they are never added to the table.
			return sqlKeywords.Contains(name) || names.Contains(name);
		}

		public string ToUniqueName(string name) {
			string resultName = name;
			// A keyword gets a trailing underscore, e.g. "order" becomes "order_".
			if (sqlKeywords.Contains(name)) resultName = name + "_";
			// Numbering starts from the original name, not the underscored one; e.g. with "cust"
			// and "cust1" taken, "cust" becomes "cust2", and with "order_" taken "order" becomes "order1".
			if (names.Contains(resultName)) {
				int i = 1;
				do {
					resultName = name + i;
					i++;
				} while (names.Contains(resultName));
			}
			return resultName;
		}

		public string[] GetNames() {
			string[] keys = new string[names.Count];
			names.Keys.CopyTo(keys, 0);
			return keys;
		}

		/// <summary>
		/// Builds an abbreviation from the first letter and every capital, all lowercased:
		/// "ReportTypeTable" gives "rtt". An empty name throws.
		/// </summary>
		public static string ToShortName(string longerName) {
			if (longerName.Length == 0) throw new ArgumentException("longerName must contain some characters", "longerName");
			string shortName = "";
			for (int i = 0; i < longerName.Length; i++) {
				char c = longerName[i];
				if (Char.IsUpper(c) || i == 0) shortName += Char.ToLower(c);
			}
			// Stops an abbreviation such as "if" or "on" from being read as SQL.
			if (sqlKeywords.Contains(shortName)) shortName += "_";
			return shortName;
		}

		public static string ToVarName(string name) {
			// Strips every character that is not an ASCII letter, digit or underscore, so the
			// result needs no bracket quoting.
			Regex regex = new Regex(@"[^a-zA-Z0-9_]");
			name = regex.Replace(name, "");
			// Identifiers must start with a letter: "2019Sales" becomes "a2019Sales", and an
			// all-symbol name becomes "a".
			if (name.Length == 0 || !Char.IsLetter(name[0])) name = "a" + name;
			// Caps length at 128, the SQL Server identifier limit, by replacing the tail with the
			// hash text; e.g. a 200-character name keeps its first 118 characters plus a
			// 10-character hash, taken unsigned so that it adds no "-".
			if (name.Length > 128) {
				string hashStr = ((uint)name.GetHashCode()).ToString();
				name = name.Substring(0, 128 - hashStr.Length) + hashStr;
			}
			return name;
		}

		private static Hashtable sqlKeywords;
		/// <summary>
		/// Reserved words that may not be used as bare aliases; lookups ignore case.
		/// </summary>
		static QueryNamespace() {
			sqlKeywords = new Hashtable(StringComparer.OrdinalIgnoreCase);
			sqlKeywords.Add("add", true);
			sqlKeywords.Add("all", true);
			sqlKeywords.Add("alter", true);
			sqlKeywords.Add("and", true);
			sqlKeywords.Add("any", true);
			sqlKeywords.Add("as", true);
			sqlKeywords.Add("asc", true);
			sqlKeywords.Add("authorization", true);
			sqlKeywords.Add("backup", true);
			sqlKeywords.Add("begin", true);
			sqlKeywords.Add("between", true);
			sqlKeywords.Add("break", true);
			sqlKeywords.Add("browse", true);
			sqlKeywords.Add("bulk", true);
			sqlKeywords.Add("by", true);
			sqlKeywords.Add("cascade", true);
			sqlKeywords.Add("case", true);
			sqlKeywords.Add("check", true);
			sqlKeywords.Add("checkpoint", true);
			sqlKeywords.Add("close", true);
			sqlKeywords.Add("clustered", true);
			sqlKeywords.Add("coalesce", true);
			sqlKeywords.Add("collate", true);
			sqlKeywords.Add("column", true);
			sqlKeywords.Add("commit", true);
			sqlKeywords.Add("compute", true);
			sqlKeywords.Add("constraint", true);
			sqlKeywords.Add("contains", true);
			sqlKeywords.Add("containstable", true);
			sqlKeywords.Add("continue", true);
			sqlKeywords.Add("convert", true);
			sqlKeywords.Add("create", true);
			sqlKeywords.Add("cross", true);
			sqlKeywords.Add("current", true);
			sqlKeywords.Add("current_date", true);
			sqlKeywords.Add("current_time", true);
			sqlKeywords.Add("current_timestamp", true);
			sqlKeywords.Add("current_user", true);
			sqlKeywords.Add("cursor", true);
			sqlKeywords.Add("database", true);
			sqlKeywords.Add("dbcc", true);
			sqlKeywords.Add("deallocate", true);
			sqlKeywords.Add("declare", true);
			sqlKeywords.Add("default", true);
			sqlKeywords.Add("delete", true);
			sqlKeywords.Add("deny", true);
			sqlKeywords.Add("desc", true);
			sqlKeywords.Add("disk", true);
			sqlKeywords.Add("distinct", true);
			sqlKeywords.Add("distributed", true);
			sqlKeywords.Add("double", true);
			sqlKeywords.Add("drop", true);
			sqlKeywords.Add("dummy", true);
			sqlKeywords.Add("dump", true);
			sqlKeywords.Add("else", true);
			sqlKeywords.Add("end", true);
			sqlKeywords.Add("errlvl", true);
			sqlKeywords.Add("escape", true);
			sqlKeywords.Add("except", true);
			sqlKeywords.Add("exec", true);
			sqlKeywords.Add("execute", true);
			sqlKeywords.Add("exists", true);
			sqlKeywords.Add("exit", true);
			sqlKeywords.Add("fetch", true);
			sqlKeywords.Add("file", true);
			sqlKeywords.Add("fillfactor", true);
			sqlKeywords.Add("for", true);
			sqlKeywords.Add("foreign", true);
			sqlKeywords.Add("freetext", true);
			sqlKeywords.Add("freetexttable", true);
			sqlKeywords.Add("from", true);
			sqlKeywords.Add("full", true);
			sqlKeywords.Add("function", true);
			sqlKeywords.Add("goto", true);
			sqlKeywords.Add("grant", true);
			sqlKeywords.Add("group", true);
			sqlKeywords.Add("having", true);
			sqlKeywords.Add("holdlock", true);
			sqlKeywords.Add("identity", true);
			sqlKeywords.Add("identity_insert", true);
			sqlKeywords.Add("identitycol", true);
			sqlKeywords.Add("if", true);
			sqlKeywords.Add("in", true);
			sqlKeywords.Add("index", true);
			sqlKeywords.Add("inner", true);
			sqlKeywords.Add("insert", true);
			sqlKeywords.Add("intersect", true);
			sqlKeywords.Add("into", true);
			sqlKeywords.Add("is", true);
			sqlKeywords.Add("join", true);
			sqlKeywords.Add("key", true);
			sqlKeywords.Add("kill", true);
			sqlKeywords.Add("left", true);
			sqlKeywords.Add("like", true);
			sqlKeywords.Add("lineno", true);
			sqlKeywords.Add("load", true);
			sqlKeywords.Add("national", true);
			sqlKeywords.Add("nocheck", true);
			sqlKeywords.Add("nonclustered", true);
			sqlKeywords.Add("not", true);
			sqlKeywords.Add("null", true);
			sqlKeywords.Add("nullif", true);
			sqlKeywords.Add("of", true);
			sqlKeywords.Add("off", true);
			sqlKeywords.Add("offsets", true);
			sqlKeywords.Add("on", true);
			sqlKeywords.Add("open", true);
			sqlKeywords.Add("opendatasource", true);
			sqlKeywords.Add("openquery", true);
			sqlKeywords.Add("openrowset", true);
			sqlKeywords.Add("openxml", true);
			sqlKeywords.Add("option", true);
			sqlKeywords.Add("or", true);
			sqlKeywords.Add("order", true);
			sqlKeywords.Add("outer", true);
			sqlKeywords.Add("over", true);
			sqlKeywords.Add("percent", true);
			sqlKeywords.Add("plan", true);
			sqlKeywords.Add("precision", true);
			sqlKeywords.Add("primary", true);
			sqlKeywords.Add("print", true);
			sqlKeywords.Add("proc", true);
			sqlKeywords.Add("procedure", true);
			sqlKeywords.Add("public", true);
			sqlKeywords.Add("raiserror", true);
			sqlKeywords.Add("read", true);
			sqlKeywords.Add("readtext", true);
			sqlKeywords.Add("reconfigure", true);
			sqlKeywords.Add("references", true);
			sqlKeywords.Add("replication", true);
			sqlKeywords.Add("restore", true);
			sqlKeywords.Add("restrict", true);
			sqlKeywords.Add("return", true);
			sqlKeywords.Add("revoke", true);
			sqlKeywords.Add("right", true);
			sqlKeywords.Add("rollback", true);
			sqlKeywords.Add("rowcount", true);
			sqlKeywords.Add("rowguidcol", true);
			sqlKeywords.Add("rule", true);
			sqlKeywords.Add("save", true);
			sqlKeywords.Add("schema", true);
			sqlKeywords.Add("select", true);
			sqlKeywords.Add("session_user", true);
			sqlKeywords.Add("set", true);
			sqlKeywords.Add("setuser", true);
			sqlKeywords.Add("shutdown", true);
			sqlKeywords.Add("some", true);
			sqlKeywords.Add("statistics", true);
			sqlKeywords.Add("system_user", true);
			sqlKeywords.Add("table", true);
			sqlKeywords.Add("textsize", true);
			sqlKeywords.Add("then", true);
			sqlKeywords.Add("to", true);
			sqlKeywords.Add("top", true);
			sqlKeywords.Add("tran", true);
			sqlKeywords.Add("transaction", true);
			sqlKeywords.Add("trigger", true);
			sqlKeywords.Add("truncate", true);
			sqlKeywords.Add("tsequal", true);
			sqlKeywords.Add("union", true);
			sqlKeywords.Add("unique", true);
			sqlKeywords.Add("update", true);
			sqlKeywords.Add("updatetext", true);
			sqlKeywords.Add("use", true);
			sqlKeywords.Add("user", true);
			sqlKeywords.Add("values", true);
			sqlKeywords.Add("varying", true);
			sqlKeywords.Add("view", true);
			sqlKeywords.Add("waitfor", true);
			sqlKeywords.Add("when", true);
			sqlKeywords.Add("where", true);
			sqlKeywords.Add("while", true);
			sqlKeywords.Add("with", true);
			sqlKeywords.Add("writetext", true);
		}
	}

	[Serializable]
	public class QueryColumn {
		private QueryTable table;
		private string expression;
		private string groupBySqlExpression;
		private string sqlExpression;
		private string alias;
		private bool isAggregated;

		/// <summary>
		/// Expressions are turned into SQL once, here, using the table's alias, so the table must
		/// already have its alias before columns are made from it.
		/// </summary>
		public QueryColumn(QueryTable table, string expression, string groupingExpression, bool isAggregated) {
			this.table = table;
			this.expression = expression;
			this.isAggregated = isAggregated;
			if (table != null) {
				sqlExpression = table.ToSql(expression);
				// The grouping expression is optional; it stays null when none is given.
				if (groupingExpression != null) groupBySqlExpression = table.ToSql(groupingExpression);
			} else {
				// A column without a table is taken as already-written SQL and used unchanged.
				sqlExpression = expression;
				groupBySqlExpression = groupingExpression;
			}
		}

		/// <summary>
		/// A table is only specified if the column is not aggregated.
		/// </summary>
		public QueryTable Table {
			get { return table; }
		}

		public string Expression {
			get { return expression; }
		}

		public string GroupBySqlExpression {
			get { return groupBySqlExpression; }
		}

		public string SqlExpression {
			get { return sqlExpression; }
		}

		public string Alias {
			get { return alias; }
		}

		internal void SetAlias(QueryNamespace ns, string suggestedAlias) {
			// Aliases are reserved in the namespace when assigned, so assigning twice would waste
			// a name and leave SQL that uses the earlier one out of date.
			if (alias != null) throw new InvalidOperationException("An alias has already been assigned to this column.");
			alias = ns.Add(suggestedAlias);
		}

		public bool IsAggregated {
			get { return isAggregated; }
		}
	}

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

	class QueryOrdering {
		private string expression;
		private string groupBySqlExpression;
		private bool isAscending;
		private QueryTable table;

		public QueryOrdering(string expression, string groupBySqlExpression, QueryTable table) {
			// A trailing " asc" or " desc" in any case is split off as the direction; e.g. "Name
			// DESC" gives "Name" descending. With no suffix the order is ascending.
			string expLower = expression.ToLower();
			bool endsAsc = expLower.EndsWith(" asc");
			bool endsDesc = expLower.EndsWith(" desc");
			if (endsAsc || endsDesc) {
				int lastSpaceIndex = expression.LastIndexOf(' ');
				this.expression = expression.Substring(0, lastSpaceIndex);
				isAscending = endsAsc;
			} else {
				this.expression = expression;
				isAscending = true;
			}
			this.table = table;
			this.groupBySqlExpression = groupBySqlExpression;
		}

		public QueryTable Table {
			get { return table; }
		}

		public string Expression {
			get { return expression; }
		}

		public string GroupBySqlExpression {
			get { return groupBySqlExpression; }
		}

		internal QueryColumn GetColumn(QueryColumnList tablelessColumns) {
			// Looks first at the columns of the ordering's own table, if it has one, then at the
			// columns with no table; the first match by SQL text, ignoring case, wins.
			IEnumerable[] columnSets = new IEnumerable[] {table == null ? null : table.Columns, tablelessColumns}; 
			foreach (QueryColumn column in new Union(columnSets)) {
				if (string.Compare(column.SqlExpression, expression, true) == 0) return column;
			}
			return null;
		}

		public bool IsAscending {
			get { return isAscending; }
		}
		/// <summary>
		/// Uses an alias in case an aggregated and non-aggregated function are mixed.
		/// </summary>
		public string ToSql(QueryColumnList tablelessColumns) {
			QueryColumn column = GetColumn(tablelessColumns);
			// Ordering by the select alias lets it work when aggregated and plain columns are
			// mixed; when no column matches, the raw expression is used.
			return (column != null ? column.Alias : expression) + (isAscending ? " ASC" : " DESC");
		}

		/// <summary>
		/// Ignores case, as Equals does.
		/// </summary>
		public override int GetHashCode() {
			return StringComparer.CurrentCultureIgnoreCase.GetHashCode(expression);
		}

		public override bool Equals(object obj) {
			QueryOrdering other = obj as QueryOrdering;
			return other != null && string.Compare(other.expression, expression, true) == 0;
		}
	} // class QueryOrdering

	/// <summary>
	/// Represents a collection of QueryColumn objects. Instances of this class keep
	/// track of QueryColumn objects by the expressions that they encapsulate.
	/// </summary>
	[Serializable]
	public class QueryColumnList : System.Collections.CollectionBase{

		/// <summary>
		/// A global list keys columns by their raw expression; other lists key them by the
		/// qualified form, so lookups and adds must use the same rule.
		/// </summary>
		private bool global;
		private Hashtable byExpression = new Hashtable();

		public QueryColumnList() {
			this.global = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QueryColumnList"/> class.
		/// </summary>
		public QueryColumnList(bool global) {
			this.global = global;
		}

		/// <summary>
		/// Gets the QueryColumn with the specified expression. The expression is the same
		/// as the name of the ReportSchemaColumn, or it is a qualified expression of <code>[MyTable].[MyName]</code>.
		/// </summary>
		public QueryColumn this[string expression] {
			get {
				if (global) return (QueryColumn)byExpression[expression];
				else return (QueryColumn)byExpression[QueryBuilder.ToQualifiedColumn(expression)];
			}
		}


		public void Add(QueryColumn column) {
			List.Add(column);
			// A later column with the same key replaces the earlier one in the lookup, but both
			// stay in the list.
			if (global) byExpression[column.Expression] = column;
			else byExpression[QueryBuilder.ToQualifiedColumn(column.Expression)] = column;
		}

	} // class QueryColumnList
}

/*
 * Represents one ORDER BY term. The constructor splits a trailing ASC or DESC off the expression.
 * ToSql later looks for the matching QueryColumn among the table's columns and the tableless ones
 * and writes that column's alias in place of the expression. Equality and hashing both ignore the
 * case of the expression, so orderings that differ only in case count as one.
 */
using System;
using System.Collections;
using OBSAVEL.Collections;

namespace OBSAVEL.Reporting.Design {
	class QueryOrdering {
		private string expression;
		private string groupBySqlExpression;
		private bool isAscending;
		private QueryTable table;

		public QueryOrdering(string expression, string groupBySqlExpression, QueryTable table) {
			// Example: "Name desc" ends with " desc", so the expression becomes "Name" and
			// isAscending is false, while "Name" alone stays ascending. Only the text before the
			// last space is kept.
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
			// The table's slot is null when there is no table. Matching compares SqlExpression,
			// not Expression, and ignores case, so the ordering must be written in the column's
			// SQL form.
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
			// When no column matches, the expression itself is written, followed by the direction.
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
}

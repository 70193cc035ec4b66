/*
 * Holds one column of a generated query: the raw expression, its SQL form and an optional grouping
 * SQL form, both translated through the owning table when there is one, plus an alias that can be
 * set only once from a QueryNamespace.
 */
using System;

namespace OBSAVEL.Reporting.Design {
	[Serializable]
	public class QueryColumn {
		private QueryTable table;
		private string expression;
		private string groupBySqlExpression;
		private string sqlExpression;
		private string alias;
		private bool isAggregated;

		public QueryColumn(QueryTable table, string expression, string groupingExpression, bool isAggregated) {
			this.table = table;
			this.expression = expression;
			this.isAggregated = isAggregated;
			// With a table, each expression is rewritten by QueryTable.ToSql, which reads the
			// table's Alias, so the table needs its alias before the column is made. A null
			// grouping expression stays null.
			if (table != null) {
				sqlExpression = table.ToSql(expression);
				if (groupingExpression != null) groupBySqlExpression = table.ToSql(groupingExpression);
			} else {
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

		/// <summary>
		/// A second call throws. The alias is whatever ns.Add returns for the suggestion.
		/// </summary>
		internal void SetAlias(QueryNamespace ns, string suggestedAlias) {
			if (alias != null) throw new InvalidOperationException("An alias has already been assigned to this column.");
			alias = ns.Add(suggestedAlias);
		}

		public bool IsAggregated {
			get { return isAggregated; }
		}
	}
}

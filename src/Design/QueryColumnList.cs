using System;
using System.Collections;

namespace OBSAVEL.Reporting.Design {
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

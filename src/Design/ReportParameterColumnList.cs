using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using OBSAVEL;
using OBSAVEL.ComponentModel;
using OBSAVEL.Data;
using OBSAVEL.Text;


namespace OBSAVEL.Reporting.Design
{
	[Serializable]
	[GeneratedAttribute()]
	public class ReportParameterColumnList : ReportColumnList
	{
		#region Design Time Code
		/// <summary>
		/// Only columns whose schema marks them as parameter columns can be added to this list.
		/// </summary>
		protected override bool IsAvailableColumn(ReportTypeColumn column) { return column.SchemaColumn.IsParameterColumn; }
		/// <summary>
		/// Wraps the schema column in a new ReportParameterColumn bound to this list's report
		/// before adding it.
		/// </summary>
		public override int Add(ReportTypeColumn column)
		{ return Add(new ReportParameterColumn(Report, column)); }
		#endregion

		#region Generated Code
		[GeneratedAttribute()]
		public ReportParameterColumnList()
		{
		}

		[GeneratedAttribute()]
		public ReportParameterColumnList(IDataReader data)
		{
			BusinessObjectList.Load(this, typeof(ReportParameterColumn), data);
		}

		[GeneratedAttribute()]
		public ReportParameterColumnList(BusinessObject.ListLoader loader)
			: base(loader)
		{
		}

		[GeneratedAttribute()]
		public ReportParameterColumnList(BusinessObject.ListLoader loader, string ownerPropertyName)
			: base(loader, ownerPropertyName)
		{
		}

		[GeneratedAttribute()]
		public ReportParameterColumnList(BusinessObject.ListLoader loader, BusinessObject.ListPersister updater)
			: base(loader, updater)
		{
		}

		[GeneratedAttribute()]
		public ReportParameterColumnList(BusinessObject.ListLoader loader, BusinessObject.ListPersister adder, BusinessObject.ListPersister remover)
			: base(loader, adder, remover)
		{
		}

		[GeneratedAttribute()]
		public virtual ReportParameterColumn this[int index]
		{
			get { return (ReportParameterColumn)base[index]; }
			set { ((BusinessObjectList)this)[index] = (ReportColumn)value; }
		}

		[GeneratedAttribute()]
		public virtual int Add(ReportParameterColumn item)
		{ return base.Add((ReportColumn)item); }

		[GeneratedAttribute()]
		public virtual bool Contains(ReportParameterColumn item)
		{ return base.Contains(item); }

		[GeneratedAttribute()]
		public virtual int IndexOf(ReportParameterColumn item)
		{ return base.IndexOf(item); }

		[GeneratedAttribute()]
		public virtual void Insert(int index, ReportParameterColumn item)
		{ base.Insert(index, item); }

		[GeneratedAttribute()]
		public virtual void Remove(ReportParameterColumn item)
		{ base.Remove(item); }

		[GeneratedAttribute()]
		public virtual void RemoveAt(int index)
		{ base.RemoveAt(index); }
		#endregion
	}
	

	#region WhereClauseBuilder
	public class WhereClauseBuilder
	{
		private System.Collections.ArrayList stack = new System.Collections.ArrayList();
		private FilterLocation location;
		private QueryBuilder queryBuilder;

		internal WhereClauseBuilder(QueryBuilder queryBuilder, FilterLocation location)
			: this(queryBuilder, new WhereClauseTermGroup(), location)
		{
		}

		internal WhereClauseBuilder(QueryBuilder queryBuilder, WhereClauseTermGroup root, FilterLocation location)
		{
			this.location = location;
			this.queryBuilder = queryBuilder;

			// The root group is at the bottom of the stack. Root reads it, and ToSql renders the
			// whole tree from it.
			stack.Add(root);
		}

		private WhereClauseTermGroup Current
		{
			get { return stack.Count == 0 ? null : (WhereClauseTermGroup)stack[stack.Count - 1]; }
		}

		private WhereClauseTerm Root
		{
			get { return (WhereClauseTerm)stack[0]; }
		}

		public void OpenParens()
		{ OpenParens(false); }

		public void CloseParens()
		{ CloseParens(false); }
		
		private void OpenParens(bool isImplicit)
		{
			WhereClauseTermGroup term = new WhereClauseTermGroup();
			term.Implicit = isImplicit;
			Current.Terms.Add(term);
			stack.Add(term);
		}

		private void CloseParens(bool isImplicit)
		{
			// An explicit close while an implicit And group is open closes that group first, so
			// one call pops both. Example: in "(A Or B And C)" an implicit group wraps B And C
			// inside the parens, and the closing parenthesis removes it and the explicit group.
			if (!isImplicit && Current.Implicit)
				CloseParens(true);

			stack.RemoveAt(stack.Count - 1);
		}

		/// <summary>
		/// Adds a WhereClauseTerm to the group at the top of the stack.
		/// </summary>
		public void Term(WhereClauseTerm term)
		{
			Current.Terms.Add(term);
		}

		/// <summary>
		/// Used by Dynamic Parameters
		/// </summary>
		public void Term(ReportParameterColumn parameter)
		{
			QueryTable table = queryBuilder.GetTable(parameter);
			string parameterName = queryBuilder.DeclareParameter(parameter);
			// The column is compared with a declared query parameter, prefixed with "@", rather
			// than an inline literal.
			Term(parameter.Operator.ToSql(table.ToSql(parameter.Column.ValueExpression), "@" + parameterName), table);
		}

		/// <summary>
		/// Used by Runtime parameters where the value is chosen at runtime, overriding the expression
		/// </summary>
		public void Term(ReportParameterColumn parameterColumn, IReportParameter parameterValue)
		{
			// The chosen value is rendered as a literal of the column's data type. The "{column}"
			// placeholder is replaced with the qualified column by the overload taking a
			// ReportColumn.
			Term(parameterColumn.Operator.ToSql("{column}", parameterColumn.Column.DataType.ToSql(parameterValue.Value.Value.ToString())), parameterColumn);
		}

		/// <summary>
		/// Used by filters on column values.
		/// </summary>
		public void Term(ReportFilterColumn filter)
		{
			QueryTable table = queryBuilder.GetTable(filter);

			string @sql;

			string[] args = new string[filter.Operator.ArgumentCount];

			if (args.Length == 1)
			{
				// This is the simple case...we use the provided syntax.
				args[0] = table.ToSql(filter.Column.ValueExpression);
				sql = filter.Operator.ToSql(args);
			}
			else
			{
				// Here we render a conditional with a series of constraints connected by an Operator.
				ListBuilder sqlFilter = new ListBuilder(" " + filter.Operator.ConcatExpression + " ");
				args[0] = table.ToSql(filter.Column.ValueExpression);
				// Values are consumed in tuples of ArgumentCount - 1, so their count must be a
				// multiple of that. Example: an operator with three arguments and four values
				// gives two conditions joined by ConcatExpression.
				if (filter.Values.Count % (args.Length - 1) != 0)
					throw new System.ApplicationException("Incorrect number of filter values. Column: " + filter.Name + ", Operator: " + filter.Operator.Name + ", Value Count:" + filter.Values.Count);
				for (int i = 0; i < filter.Values.Count; i++)
				{
					// Cycles through 1..ArgumentCount-1. A condition is emitted once the last slot
					// of a tuple is filled.
					int index = 1 + i % (args.Length - 1);
					if (filter.Values[i].IsDynamic)
						args[index] = "<%=" + filter.Values[i].ValueExpression + "%>";
					else
						args[index] = filter.Operator.ToLiteral(filter.Column.DataType, filter.Values[i].Value);

					if (index == args.Length - 1)
						sqlFilter.AppendItem(filter.Operator.ToSql(args));
				}
				sql = sqlFilter.ToString();
			}
			Term(sql, table);
		}

		public void Term(string conditionalExpression, ReportColumn dependentColumn)
		{
			// transform the column placeholders to direct column references before adding
			QueryTable table = queryBuilder.GetTable(dependentColumn);
			Term(conditionalExpression.Replace("{column}", QueryBuilder.ToQualifiedColumn(dependentColumn.Column.ValueExpression)), table);
		}

		public void Term(string conditionalExpression, QueryTable dependentTable)
		{
			WhereClauseTableFilter term = new WhereClauseTableFilter(dependentTable, conditionalExpression);
			// The filter is registered on the table for the chosen clause and is also added to the
			// current group. Any other location only adds it to the group.
			if (location == FilterLocation.WhereClause)
				dependentTable.WhereFilters.Add(term);
			else if (location == FilterLocation.HavingClause)
				dependentTable.HavingFilters.Add(term);

			Term(term);
		}

		public void And()
		{
			Operator(QueryOperator.And);
		}

		public void Or()
		{
			Operator(QueryOperator.Or);
		}

		// Expecting someone to make this call repeatedly as they are selecting Ands and Ors, until they complete an atom.
		public bool IsOperatorAllowed
		{
			get
			{
				// An operator needs a term to its left in the current group.
				return Current.Terms.Count > 0;
			}
		}

		public void Operator(QueryOperator op)
		{
			if (!IsOperatorAllowed)
				throw new System.InvalidOperationException("Cannot add " + op + " b/c no terms have been added to the expression");

			// When the clause first starts, there will be only one term. In this case, just set the Current group's operator to match the incoming operator.
			if (Current.Terms.Count == 1)
			{
				// The first operator given to a group decides how all its terms are joined.
				Current.Operator = op;
				return;
			}

			// When the current group's operator is already correct, we do nothing as the term has already been added to the group.
			if (op == Current.Operator)
				return;

			// Otherwise, if we are adding grouping to make the logic match, then we take some specific steps, depending on the direction of the change.
			if (op == QueryOperator.Or)
			{
				// If the group is implicit, then we leave the similar Ands together and break out of the group when an Or is hit.
				if (Current.Implicit)
				{
					// Implicit groups are only created under an Or group, so returning to the
					// parent continues the Or. Example: in "A Or B And C Or D", (B And C) is
					// closed here and D joins the outer Or.
					CloseParens(true);
					return;
				}

				// Otherwise, the existing terms are wrapped in an implicit And group so
				// that the expression evaluated is: (X And (...) And Y) Or Z
				WhereClauseTermGroup atomGroup = new WhereClauseTermGroup(QueryOperator.And);
				atomGroup.Implicit = true;
				foreach (WhereClauseTerm term in Current.Terms)
					atomGroup.Terms.Add(term);

				// Example: "A And B Or C" becomes "(A And B) Or C".
				Current.Terms.Clear();
				Current.Terms.Add(atomGroup);
				Current.Operator = QueryOperator.Or;
			}
			else
			{
				// If the current group is already implicit, we should never be getting to this point, as the And group should not accept more terms.
				if (Current.Implicit)
					throw new System.InvalidOperationException("Should never get here b/c only AND groups are created implicitly");

				// Here we are flipping to an And operation from an Or operation: the last term is lifted
				// into its own implicit group, which is then continued with And.
				WhereClauseTerm lastTerm = (WhereClauseTerm)Current.Terms[Current.Terms.Count - 1];
				Current.Terms.RemoveAt(Current.Terms.Count - 1);
				OpenParens(true);
				Term(lastTerm);
				// The lifted term is the only one in the new group, so this call only sets its
				// operator to And. Example: "A Or B And C" becomes "A Or (B And C)".
				Operator(QueryOperator.And);
			}
		}

		/// <summary>
		/// Renders from the root even if groups are still open on the stack.
		/// </summary>
		internal string ToSql(QueryPartitioning partitioning, string indent)
		{
			return Root.ToSql(partitioning, indent);
		}
	}
	#endregion
}

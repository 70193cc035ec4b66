/*
 * Divides a query's tables between one FROM-clause partition and any number of WHERE-clause
 * partitions. The constructor walks the tables in order and records where each one goes, so every
 * table lands in exactly one partition, which FindPartition returns later. A table and the tables
 * joined beneath it get their own WHERE partition only if every one of them passes
 * CanMoveToWhereClause.
 */
using System.Collections;
using System.Collections.Generic;

namespace OBSAVEL.Reporting.Design
{
	internal class QueryPartitioning
	{
		public QueryPartition FromClausePartition = new QueryPartition(null);
		public ArrayList WhereClausePartitions = new ArrayList();
		private Hashtable tableToPartition = new Hashtable();

		public QueryPartitioning(QueryTableList tables)
		{
			for (int i = 0; i < tables.Count; i++)
			{
				QueryTable table = tables[i];
				
				// skip over tables that have already been placed in a partition
				if (tableToPartition[table] != null) continue;

				// if the join doesn't rely on any columns in from tables, we can move the entire branch to the where clause
				if (i > 0 && CanMoveToWhereClause(table))
				{
					// collect all tables that should be moved to where clause
					List<QueryTable> moveToWhereClause = new List<QueryTable>();
					moveToWhereClause.Add(table);
					bool canMoveBranch = true;
					// Only later tables are scanned. A table joins the branch when table.Table
					// appears anywhere in its JoinTable chain, not only as its parent. If one
					// member cannot move, the whole branch stays in FROM, and the later tables are
					// then handled on their own turn of the outer loop.
					for (int j = i + 1; j < tables.Count; j++)
					{
						QueryTable t = tables[j];
						bool direct = false;
						for (ReportTypeTable joinTable = t.Table.JoinTable; joinTable != null; joinTable = joinTable.JoinTable)
						{
							if (joinTable == table.Table)
							{
								direct = true;
								break;
							}
						}
						if (!direct) continue;
						if (CanMoveToWhereClause(t))
						{
							moveToWhereClause.Add(t);
						}
						else
						{
							canMoveBranch = false;
							break;
						}
					}
					if (canMoveBranch)
					{
						// The partition takes the branch root's join. Each member is recorded here
						// so that the outer loop skips it.
						QueryPartition partition = new QueryPartition(table.Join);
						foreach (QueryTable t in moveToWhereClause)
						{
							partition.Tables.Add(t);
							tableToPartition[t] = partition;
						}
						WhereClausePartitions.Add(partition);
						continue;
					}
				}

				// otherwise put the table in the From Clause
				FromClausePartition.Tables.Add(table);
				tableToPartition[table] = FromClausePartition;
			}
		}

		public QueryPartition FindPartition(QueryTable table)
		{
			return (QueryPartition)tableToPartition[table];
		}

		private bool CanMoveToWhereClause(QueryTable table)
		{
			// A table qualifies only if it has WHERE filters, no HAVING filters, no selected
			// columns, no ordering, and a join that has a right column.
			return table.WhereFilters.Count > 0 && table.HavingFilters.Count == 0 && table.Columns.Count == 0 && !table.HasOrderColumns && table.Join != null && table.Join.RightColumn != null;
		}
	}

	public class WhereClauseTableFilter : WhereClauseTerm
	{
		private QueryTable table;
		private string expression;

		public WhereClauseTableFilter(QueryTable table, string filter)
		{
			this.table = table;
			// The filter is rendered to SQL once, here, and ToSql later returns that stored text,
			// ignoring partitioning and indent.
			this.expression = table.ToSql(filter);
		}

		public QueryTable Table
		{
			get {return table;}
		}

		public string Expression
		{
			get {return expression;}
		}

		internal override string ToSql(QueryPartitioning partitioning, string indent)
		{
			return Expression;
		}
	}
}

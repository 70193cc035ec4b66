/*
 * Renders a WHERE test on whether a query table's join condition was met. A table in the
 * FROM-clause partition is tested with an identity null check; any other table is tested with an
 * IN or NOT IN subquery over its partition.
 */
using System;
using OBSAVEL.ComponentModel;
using OBSAVEL.Data;
using OBSAVEL.Text;

namespace OBSAVEL.Reporting.Design
{
	public class WhereClauseJoinTest : WhereClauseTerm
	{
		QueryTable table;
		bool joinConditionMet;
		public WhereClauseJoinTest(QueryTable table, bool joinConditionMet)
		{
			this.table = table;
			this.joinConditionMet = joinConditionMet;
		}

		internal override string ToSql(QueryPartitioning partitioning, string indent)
		{
			QueryPartition partition = partitioning.FindPartition(table);
			if (partition == partitioning.FromClausePartition)
			{
				return string.Format("{0}.{1} is {2}null", table.Alias, table.Table.SchemaTable.IdentityExpression, joinConditionMet ? "not " : "");
			}
			ListBuilder sql = new ListBuilder("\nfrom\n", "", "");
			sql.Indent = "\t\t";
			string where;
			// The identity filter is added only when the table isn't its partition's first table.
			if (table != partition.Tables[0])
			{
				where = String.Format("where {0}.{1} is not null", table.Alias, table.Table.SchemaTable.IdentityExpression);
			}
			else
				where = "";
			QueryBuilder.BuildFromSql(partition, sql, table, null);
			return string.Format("{0} {4}in \n\t(\n\t\tselect {1} {2} {3}\n\t)",
				partition.Join.LeftColumn, partition.Join.RightColumn, sql, where, joinConditionMet ? "" : "not ");
		}
	}
}

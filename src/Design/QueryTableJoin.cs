/*
 * Joins a query table to the table on its left. The join SQL is built once in the constructor from
 * the right table's join expression and both aliases. The left and right column names are parsed
 * out of that SQL only when they are first asked for.
 */
using System.Text.RegularExpressions;

namespace OBSAVEL.Reporting.Design
{
	internal class QueryTableJoin
	{
		/// <summary>
		/// Matches a single equality such as "a.x = b.y" made only of letters, digits, braces,
		/// underscores and dots; the right side may be empty.
		/// </summary>
		public static readonly Regex joinExpressionParser
			= new Regex( @"^\s*(?<left>[a-z0-9{}_.]+)\s*=\s*(?<right>[a-z0-9{}_.]*)\s*$"
				, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled );

		private string sql;
		private QueryTable leftTable, rightTable;
		private string leftColumn, rightColumn;
			
		private bool parsed = false;

		public QueryTableJoin( QueryTable left, QueryTable right )
		{
			this.leftTable = left;
			this.rightTable = right;

			// Both tables need their aliases before the join is made, because the SQL is built
			// here.
			sql = rightTable.Table.JoinExpressionSql( leftTable.Alias, rightTable.Alias );
		}

		private void EnsureParsed()
		{
			if( !parsed )
			{
				Match cols = joinExpressionParser.Match( sql );
				// On no match both columns stay null, and parsed is still set, so the regex does
				// not run again.
				if( cols.Success )
				{
					leftColumn = cols.Groups[ "left" ].Value;
					rightColumn = cols.Groups[ "right" ].Value;
				}

				parsed = true;
			}
		}

		public string Sql
		{
			get
			{
				return sql;
			}
		}

		public QueryTable LeftTable
		{
			get
			{
				return leftTable;
			}
		}

		public QueryTable RightTable
		{
			get
			{
				return rightTable;
			}
		}


		public string LeftColumn
		{
			get
			{
				EnsureParsed();
				return leftColumn;
			}
		}

		public string RightColumn
		{
			get
			{
				EnsureParsed();
				return rightColumn;
			}
		}
	}
}

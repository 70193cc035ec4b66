/*
 * Turns report columns, filters, orderings and table parameters into one SQL Server select
 * statement and runs or estimates it through ReportData. Callers first register items with the Add
 * methods, which pull in the needed tables through GetTable and AddTable and reserve names in
 * three QueryNamespace instances for column aliases, table aliases and variables. ToSql then walks
 * this state to build select, from, where, group by, having and order by, adds a union all totals
 * row when asked, and finally swaps each <%= expression %> for a variable declared on first use.
 * Alias lookups only find columns whose expression text matches what an Add call stored.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

using OBSAVEL.ComponentModel;
using OBSAVEL.Text;
using OBSAVEL.Reporting.Design.Data;
using DBNull = System.DBNull;

namespace OBSAVEL.Reporting.Design
{
	[Serializable]
	public class QueryBuilder
	{
		/// <summary>
		/// Taken from the first non-null column passed to AddColumn and used by BuildFromSql to
		/// resolve table expressions; it stays null if only tableless columns are added.
		/// </summary>
		private Report report = null;

		// Column alias & parameter namespaces
		private QueryNamespace columnNs = new QueryNamespace();
		/// <summary>
		/// Table aliases live apart from column aliases and variables, so the same text can appear
		/// in more than one namespace without being renumbered.
		/// </summary>
		private QueryNamespace tableNs = new QueryNamespace();
		private QueryNamespace paramNs = new QueryNamespace();
		
		// Master list of all tables included in the result set
		private QueryTableList tables = new QueryTableList();
		/// <summary>
		/// Holds columns added with a null ReportColumn; they are selected after all table columns,
		/// and their alias falls back to expr when no suffix is given.
		/// </summary>
		private QueryColumnList tablelessColumns = new QueryColumnList(true);
		
		/// <summary>
		/// Filled only by DeclareParameter; EstimateRecordCount declares a variable for each entry.
		/// </summary>
		private ReportParameterColumnList parameters = new ReportParameterColumnList();
		
		/// <summary>
		/// Maps each declared ReportParameterColumn to its alias in paramNs.
		/// </summary>
		private IDictionary paramNames = new Hashtable();
		/// <summary>
		/// Maps contextual expression text to its variable name; entries appear only while ToSql
		/// runs Preprocess, so it is empty before the first ToSql.
		/// </summary>
		private IDictionary contextualParamNames = new Hashtable();
		
		/// <summary>
		/// Lines written by AddConstant, placed ahead of the select in ToSql.
		/// </summary>
		private ListBuilder declarations = new ListBuilder("\n");
		
		/// <summary>
		/// Turned on by any aggregated column or aggregated filter and turned off only through the
		/// setter; it enables the group by clause and allows the totals row.
		/// </summary>
		protected bool isAggregated = false;
		private bool includeTotalsRow = false;
		/// <summary>
		/// Reserved in columnNs the first time IncludeTotalsRow is set true and kept after that.
		/// </summary>
		private string totalsRowAlias;
		
		private bool isDistinct = false;
		
		/// <summary>
		/// QueryOrdering items in the order added; AddOrderColumn skips one the list already
		/// contains, and ToSql uses the list for order by, for group by terms and, with a totals
		/// row, for extra selected columns.
		/// </summary>
		private ArrayList orderByExpressions = new ArrayList();

		/// <summary>
		/// Matches when the expression begins with an opening parenthesis, select and a space, in
		/// any letter case, such as (SELECT max(x) from t).
		/// </summary>
		private static readonly Regex subQueryRecognizer
			= new Regex( @"^\(select ", RegexOptions.IgnoreCase | RegexOptions.Compiled );
		/// <summary>
		/// Matches a whole string of letters, digits and underscores, such as Name, but not t.Name
		/// or text with spaces or parentheses.
		/// </summary>
		private static readonly Regex unqualifiedColumnRecognizer
			= new Regex( @"^[a-zA-Z0-9_]+$", RegexOptions.IgnoreCase | RegexOptions.Compiled );

		// Where clause stuff
		protected WhereClauseBuilder whereBuilder;
		/// <summary>
		/// Both builders start null and are created by BeforeNextFilter or BeforeNextGroupedFilter
		/// on the first filter of their kind; ToSql adds no term for a clause whose builder is
		/// still null.
		/// </summary>
		protected WhereClauseBuilder havingBuilder;

		public QueryBuilder()
		{
		}

		public QueryTableList Tables
		{
			get
			{
				return this.tables;
			}
		}

		public bool IsAggregated
		{
			get
			{
				return this.isAggregated;
			}
			set
			{
				this.isAggregated = value;
			}
		}
		
		public bool IsDistinct
		{
			get
			{
				return this.isDistinct;
			}
			set
			{
				this.isDistinct = value;
			}
		}
		
		public bool IncludeTotalsRow
		{
			get
			{
				return this.includeTotalsRow;
			}
			set
			{
				this.includeTotalsRow = value;
				
				// Reserved only once, as IsTotalsRow or a numbered form such as IsTotalsRow1 if a
				// column already took that name; setting the flag back to false keeps the
				// reservation.
				if( value && this.totalsRowAlias == null )
					this.totalsRowAlias = this.columnNs.Add( "IsTotalsRow" );
			}
		}

		public string TotalsRowAlias
		{
			get
			{
				return this.totalsRowAlias;
			}
		}
		
		public string [] ContextualExpressions
		{
			get
			{
				// Copies the keys of contextualParamNames, which are only filled during ToSql, so
				// this is empty until ToSql has run; the order follows the Hashtable, not the
				// order of appearance in the SQL.
				var expressions = new string [ this.contextualParamNames.Keys.Count ];
				int i = 0;
				foreach( string expr in this.contextualParamNames.Keys )
				{
					expressions[i] = expr;
					i++;
				}

				return expressions;
			}
		}
		
		public QueryTable GetTable( ReportColumn column )
		{
			// Looks up an existing table for the column through the list's indexer and only
			// creates and registers a QueryTable when none is found, so repeated calls share one
			// table and alias.
			var t = this.tables[ column ];
			if( t == null )
			{
				t = new QueryTable( column );
				this.AddTable( t );
			}
			
			return t;
		}
		
		public QueryTable GetTable( ReportTable table )
		{
			var t = this.tables[ table ];
			if( t == null )
			{
				// The new table carries the ReportTable's parameter values, which BuildFromSql
				// later substitutes into the table expression.
				t = new QueryTable( table.Table, table.ParameterValues );
				this.AddTable( t );
			}

			return t;
		}

		private void AddTable( QueryTable t )
		{
			// The alias is reserved in tableNs before placement, so every table, including join
			// tables added by recursion, gets a unique alias.
			t.SetAlias( this.tableNs, t.DefaultAlias );

			// Base table, Insert at the beginning of the query
			if( t.Table.JoinTable == null )
			{
				// A table with no join table is a base table and goes to index 0, ahead of any
				// joined tables.
				this.tables.Insert( 0, t );
			}
			else
			{
				bool found = false;

				// Find join table and insert it just after that
				for( int i = 0; i < this.tables.Count; i++ )
				{
					found = ( t.Table.JoinTable == this.tables[ i ].Table );

					if( found )
					{
						t.SetLeftTable( this.tables[ i ] );
						// Placing the table right after its join table keeps each left table ahead
						// of the tables joined to it, so the from clause names the left table
						// before the join that refers to it.
						this.tables.Insert( i + 1, t );
						break;
					}
				}

				// Join table not found; recurse and insert join table first
				if( ! found )
				{
					// Example: with an empty list, adding C whose join table B joins base table A
					// recurses to B and then A; A goes to index 0, B is appended and set to join
					// A, then C is appended and set to join B, giving A, B, C. The join table is
					// created without parameter values.
					var join = new QueryTable( t.Table.JoinTable );
					this.AddTable( join );

					// Insert this column table after join
					this.tables.Insert( this.tables.Count, t );
					t.SetLeftTable( join );
				}
			}
		}

		/* Accessors: columns */

		internal static bool IsSubQuery( string expression )
		{
			return subQueryRecognizer.IsMatch( expression );
		}

		internal static bool IsUnqualifiedColumn( string columnReference )
		{
			return unqualifiedColumnRecognizer.IsMatch( columnReference );
		}

		public static string ToQualifiedColumn( string columnReference )
		{
			// Example: Name becomes {this}.Name, while t.Name or a subquery is returned as given.
			if( IsUnqualifiedColumn( columnReference ) )
				return "{this}." + columnReference;
			else
				return columnReference;
		}
		
		public string [] GetColumnAliases()
		{
			return this.columnNs.GetNames();
		}

		public string GetColumnAlias( ReportColumn column, string expression )
		{
			QueryColumnList list;
			if( column == null )
				list = this.tablelessColumns;
			else
				list = this.GetTable( column ).Columns;
			
			// The expression text has to equal one stored by an earlier Add call for the same
			// column; otherwise the indexer yields null and reading Alias throws
			// NullReferenceException. With a non-null column this also creates the column's table
			// if it was not yet registered.
			return list[ expression ].Alias;
		}

		public string GetDisplayColumnAlias( ReportColumn column )
		{
			return this.GetColumnAlias( column, column.Column.DisplayExpression );
		}

		public string GetDisplayColumnAlias( ReportColumn column, ReportSchemaSummaryFunction summary )
		{
			// Rebuilds the same text as AddDisplayColumn with a summary, so the lookup finds that
			// column; the two have to change together.
			return this.GetColumnAlias( column, this.GetExpression( column, summary ) );
		}

		public string GetDisplayColumnAlias( ReportColumn column, ReportSchemaSummaryFunction summary, ReportGrouping grouping )
		{
			// Rebuilds the conditional summary text used by the grouping overload of
			// AddDisplayColumn, so the lookup matches it.
			return this.GetColumnAlias( column, this.GetExpression( column, summary, grouping ) );
		}

		public string GetValueColumnAlias( ReportColumn column )
		{
			return this.GetColumnAlias( column, column.Column.ValueExpression );
		}

		public string GetLinkColumnAlias( ReportColumn column )
		{
			return this.GetColumnAlias( column, column.Column.LinkExpression );
		}
		
		/* Accessors: filters & parameters */
		public string GetParameterName( ReportParameterColumn column )
		{
			// Returns null for a parameter that was never passed to DeclareParameter.
			return ( string ) this.paramNames[ column ];
		}
		
		/* Exposes names of internally-registered contextual expressions */
		public string GetParameterName( string contextualExpression )
		{
			return ( string ) this.contextualParamNames[ contextualExpression ];
		}

		/* This allows EnumParameter values to be declared before calling
		 * BuildCriteria, so that optimum filtering can occur before query
		 * construction. */
		internal string DeclareParameter( ReportParameterColumn parameter )
		{
			this.parameters.Add( parameter );
			// The alias is the parameter name cleaned by QueryNamespace and numbered if taken,
			// e.g. a second StartDate becomes StartDate1.
			string alias = this.paramNs.Add( parameter.Name );
			
			this.paramNames[ parameter ] = alias;

			return alias;
		}
		
		public string [] GetParameterNames()
		{
			return this.paramNs.GetNames();
		}

		public void AddConstant( string name, string type, string value )
		{
			// The name and value are written into the SQL exactly as given, so the caller supplies
			// any @ prefix and a value that is valid SQL text.
			this.declarations.AppendItem( "declare {0} {1}", name, type );
			this.declarations.AppendItem( "set {0} = {1}", name, value );
		}

		/* Runtime: querying & estimating size */
		public IDataReader ExecuteReader()
		{
			// The SQL is generated afresh on every call and passed to ReportData as one text.
			return ReportData.GetReportData( this.ToSql() );
		}

		public double EstimateRecordCount()
		{
			var sb = new StringBuilder();
			
			foreach( ReportParameterColumn param in this.parameters )
			{
				Type dbcolType = param.Column.DataType.Type;

				string sqlDattype;
				// Maps the column's CLR type to a declared SQL type so the estimate query
				// compiles; e.g. short, int and long become int, float and decimal become numeric,
				// and any type not listed falls back to varchar(8000).
				if( dbcolType == typeof( short ) || dbcolType == typeof( int ) || dbcolType == typeof( long ) )
				{
					sqlDattype = "int";
				}
				else if( dbcolType == typeof( double ) || dbcolType == typeof( float ) || dbcolType == typeof( decimal ) )
				{
					sqlDattype = "numeric";
				}
				else if( dbcolType == typeof( string ) || dbcolType == typeof( char ) )
				{
					sqlDattype = "varchar(8000)";
				}
				else if( dbcolType == typeof( Guid ) )
				{
					sqlDattype = "uniqueidentifier";
				}
				else if( dbcolType == typeof( DateTime ) )
				{
					sqlDattype = "datetime";
				}
				else if( dbcolType == typeof( bool ) )
				{
					sqlDattype = "bit";
				}
				else
				{
					sqlDattype = "varchar(8000)";
				}

				// Each declared variable is left unset, so the estimate runs with these parameters
				// as null.
				sb.AppendFormat( "declare @{0} {1}\n", this.GetParameterName( param ), sqlDattype );
			}

			sb.Append( this.ToSql() );
			
			return ReportData.EstimateRecordCount( sb.ToString() );
		}

		/* Utility: column addition */

		public void AddColumn( ReportColumn column, string expression )
		{
			// Uses the schema column's own aggregated flag and no alias suffix.
			this.AddColumn( column, null, expression, column.Column.IsAggregated );
		}

		public void AddColumn( ReportColumn column, string aliasSuffix, string expression, bool aggregatedColumn )
		{
			/* Only aggregated columns receive valueExpression for groupBy */
			string valueExpression = null;
			// A non-aggregated column keeps a value expression that later becomes its group by
			// term; an aggregated one gets none, so it adds no group by term.
			if( ! aggregatedColumn )
			{
				// allow subqueries as display columns in a !badHack situation
				if( IsSubQuery( expression ) )
				{
					// A subquery expression is not used as the grouping term; the column's value
					// expression stands in for it, and a tableless subquery gets no grouping term
					// at all.
					if( column != null )
						valueExpression = column.Column.ValueExpression;
				}
				else
				{
					valueExpression = expression;
				}
			}

			/* Detect table */
			QueryTable table = null;
			if( column != null )
			{
				// The first non-null column fixes the report used by BuildFromSql; later columns
				// do not change it.
				if( this.report == null )
					this.report = column.Report;
				
				table = this.GetTable( column );
			}

			/* Add a new QueryColumn for expression,
			   unless it's already been added... */

			var queryColumn = new QueryColumn( table, expression, valueExpression, aggregatedColumn );


			if( table != null )
			{
				// The same expression on the same table is kept once; the early return also skips
				// aliasing, so the first call's alias stays.
				if( table.Columns[ queryColumn.Expression ] != null )
					return;
				
				table.Columns.Add( queryColumn );
			}
			else
			{
				if( this.tablelessColumns[ queryColumn.Expression ] != null )
					return;

				this.tablelessColumns.Add( queryColumn );
			}

			
			/* Give it a name */
			var sb = new ListBuilder( "_" );
			// The alias joins table alias, column name and suffix with _ between them, e.g. table
			// c, column Name and suffix Sum give c_Name_Sum before columnNs cleans and numbers it;
			// with none of the three it is expr.
			if( table != null )
				sb.AppendItem( table.Alias );
			if( column != null )
				sb.AppendItem( column.Name );
			if( aliasSuffix != null && aliasSuffix.Length > 0 )
				sb.AppendItem( aliasSuffix );
			
			if( sb.ItemCount == 0 )
				sb.AppendItem("expr");

			queryColumn.SetAlias( this.columnNs, sb.ToString() );
			
			// hack for totals row
			this.isAggregated = this.isAggregated ? true : aggregatedColumn;
		}

		/* Utility: get an expression for a summary column */
		private string GetExpression( ReportColumn column, ReportSchemaSummaryFunction summary )
		{
			// Qualifies a bare column name with {this}. before handing it to the summary function.
			return summary.ToSql( ToQualifiedColumn( column.Column.ValueExpression ) );
		}

		private string GetExpression( ReportColumn column, ReportSchemaSummaryFunction summary, ReportGrouping grouping )
		{
			// Example: for grouping value expression X and column value Y, the summary receives
			// case when X then Y else null end, each part qualified by its own table, so it only
			// sees the column on rows matching the grouping; grouping.ValueExpression therefore
			// has to be a predicate.
			return summary.ToSql(
				String.Format( "case when {0} then {1} else null end",
					GetTable( grouping.Column ).ToSql( grouping.ValueExpression ),
					GetTable( column ).ToSql( column.Column.ValueExpression ) )
			);
		}

		/* Defines which display format should be used for a column */
		public void AddDisplayColumn( ReportColumn column )
		{
			this.AddColumn( column, column.Column.DisplayExpression );
		}

		public void AddDisplayColumn( ReportColumn column, ReportSchemaSummaryFunction summary )
		{
			// Always aggregated, with the summary name as alias suffix; the expression text
			// matches the one GetDisplayColumnAlias builds with a summary.
			this.AddColumn( column, summary.Name, summary.ToSql( ToQualifiedColumn( column.Column.ValueExpression ) ), true );
		}
		
		public void AddDisplayColumns( ReportColumn column, ReportSchemaSummaryFunction summary, ReportGroupColumn split )
		{
			// Adds one conditional summary column for each grouping of the split.
			foreach( ReportGrouping grouping in split.Groupings )
				AddDisplayColumn( column, summary, grouping );
		}

		public void AddDisplayColumn( ReportColumn column, ReportSchemaSummaryFunction summary, ReportGrouping grouping )
		{
			// The suffix joins summary name and grouping label with _, and columnNs later strips
			// any character outside letters, digits and underscore from the full alias.
			this.AddColumn( column, String.Format( "{0}_{1}", summary.Name, grouping.Label ), this.GetExpression( column, summary, grouping ), true );
		}

		public void AddDisplayColumns( ReportColumnList columns )
		{
			foreach( ReportColumn col in columns )
				this.AddDisplayColumn( col );
		}

		/* Defines which link (URL) format should be used for a column */
		public void AddLinkColumn( ReportColumn column )
		{
			this.AddColumn( column, column.Column.LinkExpression );
		}
		
		/* Defines which column value should be used for filtering / sorting / grouping */
		public void AddValueColumn( ReportColumn column )
		{
			this.AddColumn( column, column.Column.ValueExpression );
		}

		public void AddValueColumns( ReportColumnList columns )
		{
			foreach( ReportColumn col in columns )
				this.AddValueColumn( col );
		}


		/* Report Filtering */

		/* Adds a parameter-controlled filter to the query; not aliased */
		public virtual void AddParameterColumn( ReportParameterColumn parameter )
		{
			// Aggregated columns can only be filtered after grouping, so they go to the having
			// clause and switch the query to aggregated form.
			if( parameter.Column.IsAggregated )
			{
				this.isAggregated = true;

				this.BeforeNextGroupedFilter();
				this.havingBuilder.Term( parameter );
			}
			else
			{
				this.BeforeNextFilter();
				this.whereBuilder.Term( parameter );
			}
		}

		/* Adds a parameter-controlled filter to the query; not aliased */
		public void AddParameterColumns( ReportParameterColumnList parameters )
		{
			foreach( ReportParameterColumn param in parameters )
			{
				this.AddParameterColumn( param );
			}
		}

		/* Adds a parameter-controlled filter to the query; not aliased */
		public void AddFilterColumn( ReportParameterColumn parameterColumn, IReportParameter parameterValue )
		{
			if( parameterColumn.Column.IsAggregated )
			{
				this.isAggregated = true;

				this.BeforeNextGroupedFilter();
				this.havingBuilder.Term( parameterColumn, parameterValue );
			}
			else
			{
				this.BeforeNextFilter();
				this.whereBuilder.Term( parameterColumn, parameterValue );
			}
		}

		/* Adds a report-managed filter to the query; not aliased */
		public void AddFilterColumn( ReportFilterColumn filter )
		{
			if( filter.Column.IsAggregated )
			{
				this.isAggregated = true;

				this.BeforeNextGroupedFilter();
				this.havingBuilder.Term( filter );
			}
			else
			{
				this.BeforeNextFilter();
				this.whereBuilder.Term( filter );
			}

		}

		/* conditionalExpression must be a valid SQL conditional predicate */
		public void AddFilterColumn( string conditionalExpression, ReportColumn dependentColumn )
		{
			// Raw predicates always go to the where clause, whatever they contain.
			this.BeforeNextFilter();
			this.whereBuilder.Term( conditionalExpression, dependentColumn );
		}

		public void AddFilterColumn( string conditionalExpression, QueryTable dependentTable )
		{
			this.BeforeNextFilter();
			this.whereBuilder.Term( conditionalExpression, dependentTable );
		}

		/* Adds each filter in the collection to the query; not aliased */
		public void AddFilterColumns( ReportFilterColumnList filters )
		{
			foreach( ReportFilterColumn filter in filters )
			{
				this.AddFilterColumn( filter );
			}
		}

		/* Filter utility methods */
		protected void BeforeNextFilter()
		{
			// The first filter opens the builder's parentheses; each later one is joined with And,
			// so all top-level filters have to hold together.
			if( this.whereBuilder == null )
			{
				this.whereBuilder = new WhereClauseBuilder( this, FilterLocation.WhereClause );
				this.whereBuilder.OpenParens();
			}
			else
				this.whereBuilder.And();
		}

		protected void BeforeNextGroupedFilter()
		{
			// Same as BeforeNextFilter, for the having clause.
			if( this.havingBuilder == null )
			{
				this.havingBuilder = new WhereClauseBuilder( this, FilterLocation.HavingClause );
				this.havingBuilder.OpenParens();
			}
			else
				this.havingBuilder.And();
		}

		/* Accessors: filter groups */

		public WhereClauseBuilder NewFilterSet()
		{
			// The group is added to the where clause as one And term, and terms added through the
			// returned builder go inside that group rather than to whereBuilder directly.
			this.BeforeNextFilter();
			
		
			WhereClauseTermGroup termGroup = new WhereClauseTermGroup();
			this.whereBuilder.Term( termGroup );

			return new WhereClauseBuilder( this, termGroup, FilterLocation.WhereClause );
		}

		/* Ordering columns */

		public void AddOrderColumn( ReportOrderColumn column )
		{
			// Passes a null expression so the next overload builds the order text from the column
			// itself.
			this.AddOrderColumn( null, column );
		}
		
		public void AddOrderColumn( string expression )
		{
			// A bare expression has no table and no grouping term, so it adds nothing to group by.
			this.AddOrderColumn( expression, null, null );
		}

		public void AddOrderColumn( string expression, ReportColumn dependentColumn )
		{
			// dependentColumn has to be non-null here, since its table and schema column are read.
			var qTable = this.GetTable( dependentColumn );
			
			string orderExpr;
			if( expression == null )
			{
				// Builds the table-qualified order expression followed by asc or desc; this path
				// casts to ReportOrderColumn, so a plain ReportColumn with a null expression
				// throws InvalidCastException.
				orderExpr = String.Format( "{0} {1}",
					qTable.ToSql( dependentColumn.Column.OrderExpression ),
					( ( ReportOrderColumn ) dependentColumn ).IsAscending ? "asc" : "desc" );
			}
			else
				orderExpr = expression;
			
			string groupExpr = null;
			// Non-aggregated orderings also yield a group by term, so the sort column stays valid
			// in an aggregated query; a subquery order expression is swapped for the value
			// expression.
			if( ! dependentColumn.Column.IsAggregated )
			{
				if( IsSubQuery( dependentColumn.Column.OrderExpression ) )
				{
					groupExpr = qTable.ToSql( dependentColumn.Column.ValueExpression );
				}
				else
				{
					groupExpr = qTable.ToSql( dependentColumn.Column.OrderExpression );
				}
			}
			
			this.AddOrderColumn( orderExpr, groupExpr, qTable );
		}

		public void AddOrderColumn( string expression, string groupExpression,
			QueryTable dependentTable )
		{
			var col = new QueryOrdering( expression, groupExpression, dependentTable );
			// Duplicates, as judged by QueryOrdering's equality, are dropped so each sort key
			// appears once.
			if( ! this.orderByExpressions.Contains( col ) )
			{
				// Annotate table so we can detect ambiguous joins (mis-ordered tables)
				if( dependentTable != null )
					dependentTable.HasOrderColumns = true;

				this.orderByExpressions.Add( col );
			}
		}

		public void AddOrderColumns( ReportOrderColumnList columns )
		{
			foreach( ReportOrderColumn col in columns )
				this.AddOrderColumn( col );
		}
		
		internal static void BuildFromSql( QueryPartition partition, ListBuilder from,
			QueryTable lastTable, Report report )
		{
			// Tables are emitted in partition order; a non-null lastTable ends the walk right
			// after that table is emitted, and null emits all of them.
			foreach( QueryTable table in partition.Tables )
			{
				var tableName = table.Table.SchemaTable.GetTableExpression( report );
				
				// Table is parameterized (e.g. Facility[nTileMax=4])
				if( table.Parameters.Count > 0 )
				{
					var nm = new NameValueCollection();
					foreach( ReportColumnParameterValue param in table.Parameters )
					{
						nm.Add( param.Parameter.Name, param.Parameter.Column.DataType.ToSql( param.ValueExpression ) );
					}
				
					tableName = TemplateEvaluator.Eval( tableName, nm );
				}

				// The first emitted table, or one with no join multiplicity, becomes a plain list
				// item; any other table is joined onto the current item.
				if( table.Table.JoinMultiplicity == null || from.ItemCount == 0 )
					from.AppendItem( "\t{0} {1}", tableName, table.Alias );
				else
				{
					// Find reference to left table
					QueryTable leftTable = null;
					// The left table is looked up only within this partition; if its join table
					// lives elsewhere the exception below is raised.
					foreach( QueryTable candidate in partition.Tables )
					{
						if( table.Table.JoinTable == candidate.Table )
						{
							leftTable = candidate;
							break;
						}
					}
					if( leftTable == null )
						throw new InvalidOperationException( "Couldn't locate 'left' table within the current query partition to join table against." );

					// A lower bound of 0 means the joined side may be missing, so a left join
					// keeps the left rows; any other bound gives an inner join.
					from.Append( " " + ( table.Table.JoinMultiplicity.LowerBound == 0 ? "left join" : "join" ) + "\n" );
					from.Append( "\t{0} {1} on {2}", tableName, table.Alias, table.Join.Sql );
					
					// Starts a fresh item so the next join is appended after this one's on clause.
					from.NewItem();
				}

				if( lastTable == table )
					return;
			}
		}

		/* Evaluates all attached QueryItems and reconstitutes the report query */
		public string ToSql()
		{
			/* Initialize list builders */
			var outputList = new ListBuilder( this.isDistinct ? "select distinct\n\t" : "select\n\t", ",\n\t", "\n" );
			// A totals row is built only when the query is aggregated and IncludeTotalsRow is set.
			var totalsList = ! this.isAggregated || ! this.includeTotalsRow ? null : new ListBuilder( "select\n\t", ",\n\t", "\n" ); /* totals row union */
			var fromList = new ListBuilder( "from\n", "", "\n" );
			fromList.Indent = "\t";

			var filterList = new ListBuilder( "where\n(\n", ", ", "\n)\n", false );
			var havingList = new ListBuilder( "having\n(\n", ",", "\n)\n", false );
			var orderList = new ListBuilder( "order by\n\t", ", ", "\n", false );
			var groupList = new ListBuilder( "group by\n\t", ", ", "\n", false );
			var groupBySqlList = new ArrayList();
			
			QueryColumn queryColumn;
			
			if( totalsList != null )
			{
				// With union all, order by can only name selected items, so each ordering that is
				// neither a column alias nor found among tableless columns gets a selected column
				// named from its table alias plus _ord, or ord when tableless. This changes the
				// builder's state, so later ToSql calls see these columns too.
				foreach( QueryOrdering ordering in this.orderByExpressions )
				{
					if( ! this.columnNs.Contains( ordering.Expression ) )
					{
						queryColumn = ordering.GetColumn( this.tablelessColumns );
						if( queryColumn == null )
						{
							// Add a column for an ORDER BY expression that is not yet selected
							queryColumn = new QueryColumn( ordering.Table, ordering.Expression, null, false );
							if( ordering.Table != null )
							{
								queryColumn.SetAlias( this.columnNs, ordering.Table.Alias + "_ord" );
								ordering.Table.Columns.Add( queryColumn );
							}
							else if( this.tablelessColumns != null )
							{
								queryColumn.SetAlias( this.columnNs, "ord" );
								this.tablelessColumns.Add( queryColumn );
							}
						}
					}
				}
			}
			
			// Only tables in the from-clause partition contribute select items and from entries;
			// the partitioning is also passed to the where and having builders.
			QueryPartitioning partition = new QueryPartitioning( this.tables );
			
			foreach( QueryTable queryTable in partition.FromClausePartition.Tables )
			{
				foreach( QueryColumn column in queryTable.Columns )
				{
					outputList.AppendItem( "{0} {1}", column.SqlExpression, column.Alias );
					if( totalsList != null )
					{
						// In the totals select, grouping columns become null and aggregated ones
						// repeat their expression, so with no group by the second select returns
						// one row over all filtered rows.
						if( ! column.IsAggregated )
							totalsList.AppendItem( "null {0}", column.Alias );
						else
							totalsList.AppendItem( "{0} {1}", column.SqlExpression, column.Alias );
					}
				}
			}
			
			foreach( QueryColumn column in this.tablelessColumns )
			{
				outputList.AppendItem( "{0} {1}", column.SqlExpression, column.Alias );
				if( totalsList != null )
				{
					if( ! column.IsAggregated )
						totalsList.AppendItem( "null {0}", column.Alias );
					else
						totalsList.AppendItem( "{0} {1}", column.SqlExpression, column.Alias );
				}
			}
			
			if( outputList.ItemCount == 0 )
				throw new ApplicationException( "Query must have at least 1 column in the SELECT clause" );
			
			if( totalsList != null )
			{
				// Example: detail rows carry cast(0 as bit) and the totals row cast(1 as bit)
				// under the same alias, so readers tell them apart by this column.
				outputList.AppendItem( "cast(0 as bit) {0}", this.totalsRowAlias );
				totalsList.AppendItem( "cast(1 as bit) {0}", this.totalsRowAlias );
			}

			/* Build from clause */
			BuildFromSql( partition.FromClausePartition, fromList, null, this.report );

			/* Build where clause */
			if( this.whereBuilder != null )
				filterList.AppendItem( this.whereBuilder.ToSql( partition, "\t" ) );

			/* Build having clause */
			if( this.havingBuilder != null )
				havingList.AppendItem( this.havingBuilder.ToSql( partition, "\t" ) );

			/* Build group by clause */
			if( this.isAggregated )
			{
				foreach( QueryTable queryTable in partition.FromClausePartition.Tables )
				{
					foreach( QueryColumn column in queryTable.Columns )
					{
						// Group terms are collected from table columns, tableless columns and
						// orderings in that order, skipping empty ones and text already listed, so
						// each term appears once.
						if( !String.IsNullOrEmpty( column.GroupBySqlExpression ) )
							if( !groupBySqlList.Contains( column.GroupBySqlExpression ) )
								groupBySqlList.Add( column.GroupBySqlExpression );
					}
				}
				foreach( QueryColumn column in this.tablelessColumns )
				{
					if( !String.IsNullOrEmpty( column.GroupBySqlExpression ) )
						if( !groupBySqlList.Contains( column.GroupBySqlExpression ) )
							groupBySqlList.Add( column.GroupBySqlExpression );
				}
				foreach( QueryOrdering ordering in this.orderByExpressions )
				{
					if( !String.IsNullOrEmpty( ordering.GroupBySqlExpression ) )
						if( !groupBySqlList.Contains( ordering.GroupBySqlExpression ) )
							groupBySqlList.Add( ordering.GroupBySqlExpression );
				}
				groupList.AppendItems( groupBySqlList );
			}

			/* Build sort clause */
			foreach( QueryOrdering ordering in this.orderByExpressions )
			{
				orderList.AppendItem( ordering.ToSql( this.tablelessColumns ) );
			}
			
			// The header carries the current time, so the SQL text differs on every call.
			var declSql = new StringBuilder( "-- Generated at " + DateTime.Now + "\n" );
			if( this.declarations.ItemCount > 0 )
			{
				declSql.Append( this.declarations.ToString() );
				declSql.Append( "\n\n" );
			}

			declSql.Append( outputList );
			declSql.Append( fromList );
			declSql.Append( filterList );
			declSql.Append( groupList );
			declSql.Append( havingList );
			// The totals select reuses the same from and where text but has no group by or having,
			// and the single order by after it sorts the whole union.
			if( totalsList != null )
			{
				declSql.AppendFormat( "union all\n" );
				declSql.Append( totalsList );
				declSql.Append( fromList );
				declSql.Append( filterList );
			}
			declSql.Append( orderList );

			// Contextual expressions are replaced last, after all clauses are joined.
			return this.Preprocess( declSql.ToString() );
		}

		/* Translate contextual (expression-as-variable) query constructs */

		private string Preprocess( string sql )
		{
			// Only text between <%= and %> is replaced; the rest of the SQL passes through
			// unchanged.
			var parser = new TemplateEvaluator( new MatchEvaluator( this.ContextualExprToVariable ) );
			parser.StartDelimiter = "<%=";
			parser.EndDelimiter = "%>";

			return parser.Eval( sql );
		}

		private string ContextualExprToVariable( Match match )
		{
			string expr = TemplateEvaluator.GetMatchContent( match );

			// Example: <%=UserId%> becomes @UserId the first time; the same expression later
			// reuses @UserId, and a different expression that cleans to the same name gets
			// @UserId1.
			string varName = ( string ) this.contextualParamNames[ expr ];
			if( varName == null )
			{
				/* Not yet declared, so declare */
				varName = this.paramNs.Add( expr );

				this.contextualParamNames[ expr ] = varName;
			}

			return "@" + varName;
		}
	}
}

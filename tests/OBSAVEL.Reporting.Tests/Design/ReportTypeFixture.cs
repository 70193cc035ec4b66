/*
 * Builds one report type, 'X', over two PostgreSQL tables for the database tests. The constructor
 * recreates test.customer and test.orders with three customers and three orders. It then defines a
 * schema table for each, gives Orders a table parameter MinTotal that is filled into its table
 * expression, and joins Orders under Customer in the report type. Each object is committed before
 * a later one refers to it. The thread-scoped context and cache are cleared at the end, so Type
 * loads the committed type again.
 */
using System;
using Npgsql;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using Xunit;

namespace OBSAVEL.Reporting.Tests.Design
{
	/// <summary>
	/// xUnit creates a single ReportTypeFixture for every class marked [Collection("Database")] and
	/// does not run those classes in parallel, so they share these tables and this report type.
	/// </summary>
	[CollectionDefinition("Database")]
	public class DatabaseCollection : ICollectionFixture<ReportTypeFixture> { }

	/// <summary>
	/// A small report type made through the classes: Customer, with the Orders joined to it
	/// (Orders has a table parameter MinTotal), over two tables of the test database.
	/// </summary>
	public class ReportTypeFixture
	{
		public const char TypeId = 'X';
		/// <summary>
		/// Assigned only after both schema tables are committed, near the end of the constructor.
		/// </summary>
		public readonly Guid CustomerTableId, OrdersTableId;

		/// <summary>The configuration that the tests read, whichever test runs first (see StandInReportServer).</summary>
		static ReportTypeFixture()
		{
			// RunClassConstructor runs a static constructor at most once, so this does nothing if
			// another class already triggered it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SqlServerReportingServices.StandInReportServer).TypeHandle);
		}

		public ReportTypeFixture()
		{
			// Both tables are dropped and rebuilt each time, so the rows are always these. Ann
			// (WA) has orders of 100 and 50, Bob (OR) has 70, and Cid (ID) has none. With MinTotal
			// 60, Ann keeps only 100.
			Execute(
				"create schema if not exists test;" +
				"drop table if exists test.orders; drop table if exists test.customer;" +
				"create table test.customer (customerid int primary key, name text, state text);" +
				"create table test.orders (orderid int primary key, customerid int, total numeric, status text);" +
				"insert into test.customer values (1, 'Ann', 'WA'), (2, 'Bob', 'OR'), (3, 'Cid', 'ID');" +
				"insert into test.orders values (10, 1, 100, 'O'), (11, 1, 50, 'C'), (12, 2, 70, 'O');");
			Context.ResetThreadScopeContext();

			ReportSchemaTable customer = new ReportSchemaTable();
			customer.Name = "Customer";
			customer.TableExpression = "test.customer";
			customer.IdentityExpression = "customerid";
			AddColumn(customer, "Name", 'S', "name");
			AddColumn(customer, "State", 'S', "state");
			customer.CommitChanges();

			ReportSchemaTable orders = new ReportSchemaTable();
			orders.Name = "Orders";
			// {MinTotal} names the parameter defined below. The tests' SQL shows it replaced by
			// the value and the table alias suffixed with it, e.g. "(select ... where total >= 60)
			// o_60".
			orders.TableExpression = "(select * from test.orders where total >= {MinTotal})";
			orders.IdentityExpression = "orderid";
			ReportSchemaColumn total = AddColumn(orders, "Total", 'N', "total");
			AddColumn(orders, "Status", 'S', "status");
			orders.CommitChanges();
			// MinTotal is tied to the Total column and takes the first operator of Total's data
			// type. It is committed after orders, which it refers to.
			ReportSchemaTableParameter minTotal = new ReportSchemaTableParameter();
			minTotal.Name = "MinTotal";
			minTotal.Table = orders;
			minTotal.Column = total;
			minTotal.Operator = total.DataType.Operators[0];
			orders.Parameters.Add(minTotal);
			minTotal.CommitChanges();

			ReportType type = new ReportType(TypeId);
			type.Name = "Customers";
			type.Description = "Customers and their orders";
			type.IsEditable = true;
			// The three formats are added one character at a time. NewReport uses 'T'.
			foreach (char format in "TGS") type.Formats.Add(ReportFormat.GetInstance(format));
			type.CommitChanges();

			// Customer has no join table, so AddTable gives it an empty join expression. Orders
			// joins to Customer and is also added to its ChildTables before Customer is committed.
			ReportTypeTable customerTable = AddTable(type, customer, "Customer", null, ReportSchemaJoinMultiplicity.GetInstance('I'));
			ReportTypeTable ordersTable = AddTable(type, orders, "Orders", customerTable, ReportSchemaJoinMultiplicity.GetInstance('Z'));
			customerTable.ChildTables.Add(ordersTable);
			customerTable.CommitChanges();

			CustomerTableId = customer.Id;
			OrdersTableId = orders.Id;
			// The report type learns its primary table when it loads again.
			CacheManager.Clear();
			Context.ResetThreadScopeContext();
		}

		/// <summary>
		/// Read through GetInstance on each call, so after a context reset it returns the type as
		/// stored.
		/// </summary>
		public ReportType Type { get { return ReportType.GetInstance(TypeId); } }

		public static void Execute(string sql)
		{
			// Opens a new connection for each statement from the "OBSAVEL.Reporting" connection
			// string, and disposes it afterwards.
			using (NpgsqlConnection connection = new NpgsqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["OBSAVEL.Reporting"].ConnectionString))
			{
				connection.Open();
				using (NpgsqlCommand command = new NpgsqlCommand(sql, connection)) command.ExecuteNonQuery();
			}
		}

		/// <summary>A new report of the fixture's type, in the Tabular format.</summary>
		public Report NewReport(string title)
		{
			// The report is not committed here. Callers change it further and commit it
			// themselves.
			Report report = new Report();
			report.Title = title;
			report.Type = Type;
			report.Format = ReportFormat.GetInstance('T');
			return report;
		}

		/// <summary>A column of the table, of every use, whose allowed values (when given) come from the query.</summary>
		public static ReportSchemaColumn AddColumn(ReportSchemaTable table, string name, char dataType, string expression, string allowedValues = null)
		{
			ReportSchemaColumn column = new ReportSchemaColumn();
			column.Name = name;
			column.DataType = ReportSchemaDataType.GetInstance(dataType);
			column.ValueExpression = expression;
			column.AllowedValuesExpression = allowedValues;
			// Sequence is the count before the add, so columns are numbered 0, 1, … in order: Name
			// 0 and State 1 on Customer.
			column.Sequence = table.Columns.Count;
			// Each column is 1.5 wide, which the publish tests expect as "1.5in" in the RDL.
			column.Width = 1.5m;
			column.IsSelectColumn = column.IsFilterColumn = column.IsParameterColumn = column.IsGroupColumn = column.IsOrderColumn = true;
			table.Columns.Add(column);
			return column;
		}

		static ReportTypeTable AddTable(ReportType type, ReportSchemaTable schemaTable, string name, ReportTypeTable joinTable, ReportSchemaJoinMultiplicity multiplicity)
		{
			ReportTypeTable table = new ReportTypeTable();
			table.Name = name;
			table.ReportType = type;
			table.SchemaTable = schemaTable;
			table.JoinTable = joinTable;
			// The join is written on customerid, which fits only these two tables. {left} and
			// {right} become the aliases, e.g. "c.customerid = o_60.customerid".
			table.JoinExpression = joinTable == null ? "" : "{left}.customerid = {right}.customerid";
			table.JoinMultiplicity = multiplicity;
			// Every schema column gets a type column with the same order.
			foreach (ReportSchemaColumn schemaColumn in schemaTable.Columns)
			{
				ReportTypeColumn column = new ReportTypeColumn(schemaColumn, table);
				column.Sequence = table.Columns.Count;
				table.Columns.Add(column);
			}
			return table;
		}
	}
}

// Stand-in for the maker's framework (OBSAVEL.Data): the base of the data classes, which run procedures and SQL on PostgreSQL through Npgsql.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Data
{
	/// <summary>
	/// Runs a "schema.name" command text as a stored procedure (a function called with named arguments: the parameter names without '@',
	/// in lower case as PostgreSQL folds the unquoted names of the functions' arguments) and any other text as SQL.
	/// Readers come back read to the end, and the thread's open transaction, if any, carries every command.
	/// </summary>
	public abstract class DataLayerBase
	{
		/// <summary>The name of the connection string in the application's config file.</summary>
		const string ConnectionStringName = "OBSAVEL.Reporting";

		static readonly Regex procedureName = new Regex(@"^\w+\.\w+$");
		static readonly Regex planRows = new Regex(@"""Plan Rows""\s*:\s*([0-9.eE+-]+)");
		static readonly ITransactionProvider transactionProvider = new ThreadTransactionProvider();

		protected ITransactionProvider TransactionProvider { get { return transactionProvider; } }

		protected IDbDataParameter CreateParameter(string name, DbType type, object value)
		{
			return CreateParameter(name, type, 0, value);
		}

		/// <summary>A scalar parameter; DataConverter's null values (GuidNull, StringNull, '\0', Int32.MinValue) go in as NULL, a char as text.</summary>
		protected IDbDataParameter CreateParameter(string name, DbType type, int size, object value)
		{
			return new NpgsqlParameter(ParameterName(name), ToDbValue(type, value)) { DbType = type };
		}

		/// <summary>An id list: Guid ids as uuid[], string ids as text[], composite ids (object[] items) as text[] of their values joined by ','.</summary>
		protected IDbDataParameter CreateParameter(string name, Array values)
		{
			return CreateListParameter(name, values == null ? null : new BusinessObject.IdentifierList(values), values is Guid[] ? typeof(Guid) : values is string[] || values is object[][] ? typeof(string) : null);
		}

		/// <summary>An id list, as for an array.</summary>
		protected IDbDataParameter CreateParameter(string name, BusinessObject.IdentifierList ids)
		{
			return CreateListParameter(name, ids, null);
		}

		/// <summary>Runs the command and gives its rows, read into memory.</summary>
		protected IDataReader ExecuteReader(string commandText, IDbDataParameter[] parameters)
		{
			return Run(commandText, parameters, command =>
			{
				using (NpgsqlDataReader reader = command.ExecuteReader())
					return new BufferedDataReader(reader);
			});
		}

		/// <summary>The first column of the first row, as the provider gives it (a char(1) id comes as a string); NULL gives null.</summary>
		protected object ExecuteScalar(string commandText, IDbDataParameter[] parameters)
		{
			return Run(commandText, parameters, command =>
			{
				object value = command.ExecuteScalar();
				return value is DBNull ? null : value;
			});
		}

		protected int ExecuteNonQuery(string commandText, IDbDataParameter[] parameters)
		{
			return Run(commandText, parameters, command => command.ExecuteNonQuery());
		}

		/// <summary>The planner's estimate for the SQL, read from EXPLAIN (FORMAT JSON).</summary>
		protected QueryPlan GetQueryPlan(string sql)
		{
			string plan = Convert.ToString(Run("EXPLAIN (FORMAT JSON) " + sql, null, command => command.ExecuteScalar()));
			Match rows = planRows.Match(plan);
			if (!rows.Success)
				throw new InvalidOperationException("The query plan has no row estimate: " + plan);
			return new QueryPlan { EstimatedRows = Double.Parse(rows.Groups[1].Value, CultureInfo.InvariantCulture) };
		}

		/// <summary>A new open connection, through the connection string named OBSAVEL.Reporting in the application's config file.</summary>
		internal static NpgsqlConnection Open()
		{
			ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[ConnectionStringName];
			if (settings == null || String.IsNullOrEmpty(settings.ConnectionString))
				throw new ConfigurationErrorsException("The config file has no connection string \"" + ConnectionStringName + "\".");
			NpgsqlConnection connection = new NpgsqlConnection(settings.ConnectionString);
			connection.Open();
			return connection;
		}

		static T Run<T>(string commandText, IDbDataParameter[] parameters, Func<NpgsqlCommand, T> run)
		{
			ThreadTransactionProvider.Scope scope = ThreadTransactionProvider.Current;
			NpgsqlConnection connection = scope != null ? scope.Connection : Open();
			try
			{
				using (NpgsqlCommand command = new NpgsqlCommand(commandText, connection, scope != null ? scope.Transaction : null))
				{
					if (procedureName.IsMatch(commandText))
						command.CommandType = CommandType.StoredProcedure;
					if (parameters != null)
						foreach (IDbDataParameter parameter in parameters)
							command.Parameters.Add((NpgsqlParameter)parameter);
					try
					{
						return run(command);
					}
					finally
					{
						command.Parameters.Clear();
					}
				}
			}
			finally
			{
				if (scope == null)
					connection.Dispose();
			}
		}

		/// <summary>Npgsql quotes the argument names it sends, so they go in lower case, as the functions' unquoted names are folded.</summary>
		static string ParameterName(string name)
		{
			return name.TrimStart('@').ToLowerInvariant();
		}

		static object ToDbValue(DbType type, object value)
		{
			if (value == null || value is DBNull || value is Guid && (Guid)value == DataConverter.GuidNull || value is char && (char)value == '\0' || value is int && (int)value == Int32.MinValue)
				return DBNull.Value;
			if (type == DbType.Guid && value is string)
				return new Guid((string)value);
			if (value is char || value is Guid && type != DbType.Guid)
				return value.ToString();
			return value;
		}

		/// <summary>Guid ids as uuid[]; other single ids and composite ids as text[]; an empty list of unknown type as an untyped '{}' that takes the function's type.</summary>
		static IDbDataParameter CreateListParameter(string name, BusinessObject.IdentifierList list, Type element)
		{
			List<object[]> ids = list == null ? new List<object[]>() : list.Cast<BusinessObject.Identifier>().Select(id => id.Values).ToList();
			if (element == null && ids.Count > 0)
				element = ids.All(id => id.Length == 1 && id[0] is Guid) ? typeof(Guid) : typeof(string);
			NpgsqlParameter parameter = new NpgsqlParameter { ParameterName = ParameterName(name) };
			if (element == typeof(Guid))
			{
				parameter.NpgsqlDbType = NpgsqlDbType.Array | NpgsqlDbType.Uuid;
				parameter.Value = ids.Select(id => id[0] is Guid ? (Guid)id[0] : new Guid(Convert.ToString(id[0]))).ToArray();
			}
			else if (element == typeof(string))
			{
				parameter.NpgsqlDbType = NpgsqlDbType.Array | NpgsqlDbType.Text;
				parameter.Value = ids.Select(id => String.Join(",", id.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)))).ToArray();
			}
			else
			{
				parameter.NpgsqlDbType = NpgsqlDbType.Unknown;
				parameter.Value = "{}";
			}
			return parameter;
		}
	}

	/// <summary>What the database expects of a query.</summary>
	public class QueryPlan
	{
		public double EstimatedRows { get; set; }
	}
}

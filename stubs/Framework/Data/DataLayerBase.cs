// Stand-in for the maker's framework (OBSAVEL.Data): the base of the data classes, which run procedures and SQL.
using System;
using System.Data;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Data
{
	public abstract class DataLayerBase
	{
		protected ITransactionProvider TransactionProvider { get { throw new NotSupportedException(); } }

		protected IDbDataParameter CreateParameter(string name, DbType type, object value) { throw new NotSupportedException(); }
		protected IDbDataParameter CreateParameter(string name, DbType type, int size, object value) { throw new NotSupportedException(); }
		protected IDbDataParameter CreateParameter(string name, Array values) { throw new NotSupportedException(); }
		protected IDbDataParameter CreateParameter(string name, BusinessObject.IdentifierList ids) { throw new NotSupportedException(); }

		protected IDataReader ExecuteReader(string commandText, IDbDataParameter[] parameters) { throw new NotSupportedException(); }
		protected object ExecuteScalar(string commandText, IDbDataParameter[] parameters) { throw new NotSupportedException(); }
		protected int ExecuteNonQuery(string commandText, IDbDataParameter[] parameters) { throw new NotSupportedException(); }
		protected QueryPlan GetQueryPlan(string sql) { throw new NotSupportedException(); }
	}

	/// <summary>What the database expects of a query.</summary>
	public class QueryPlan
	{
		public double EstimatedRows { get; set; }
	}
}

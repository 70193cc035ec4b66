// Stand-in for the maker's framework (OBSAVEL.Data): one database transaction per thread, which every command of the thread uses while it is open.
using System;
using Npgsql;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Data
{
	/// <summary>
	/// Begin opens a connection and a transaction for this thread; Commit commits it and Rollback rolls it back. BusinessObject.CommitChanges
	/// calls them at the outermost level only.
	/// </summary>
	sealed class ThreadTransactionProvider : ITransactionProvider
	{
		/// <summary>The thread's open connection and transaction.</summary>
		internal sealed class Scope
		{
			public NpgsqlConnection Connection;
			public NpgsqlTransaction Transaction;
		}

		[ThreadStatic]
		static Scope current;

		internal static Scope Current { get { return current; } }

		public void Begin()
		{
			NpgsqlConnection connection = DataLayerBase.Open();
			try
			{
				current = new Scope { Connection = connection, Transaction = connection.BeginTransaction() };
			}
			catch
			{
				connection.Dispose();
				throw;
			}
		}

		public void Commit() { End(true); }

		/// <summary>Without an open transaction (Begin or Commit failed) it does nothing.</summary>
		public void Rollback()
		{
			if (current != null)
				End(false);
		}

		static void End(bool commit)
		{
			Scope scope = current;
			current = null;
			try
			{
				if (commit)
					scope.Transaction.Commit();
				else
					scope.Transaction.Rollback();
			}
			finally
			{
				scope.Connection.Dispose();
			}
		}
	}
}

// Stand-in for the maker's framework (OBSAVEL.Data): one database transaction per thread, which every command of the thread uses while it is open.
using System;
using Npgsql;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Data
{
	/// <summary>
	/// Begin opens a connection and a transaction for this thread, or, when one is open, goes a level deeper; Commit and Rollback close a level.
	/// The outermost Commit commits, unless a Rollback came first: then it rolls back and throws.
	/// </summary>
	sealed class ThreadTransactionProvider : ITransactionProvider
	{
		/// <summary>The thread's open connection and transaction.</summary>
		internal sealed class Scope
		{
			public NpgsqlConnection Connection;
			public NpgsqlTransaction Transaction;
			public int Depth;
			public bool RollbackOnly;
		}

		[ThreadStatic]
		static Scope current;

		internal static Scope Current { get { return current; } }

		public void Begin()
		{
			if (current == null)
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
			current.Depth++;
		}

		public void Commit()
		{
			if (current == null)
				throw new InvalidOperationException("Commit without Begin.");
			if (--current.Depth > 0)
				return;
			bool rolledBack = current.RollbackOnly;
			End(!rolledBack);
			if (rolledBack)
				throw new InvalidOperationException("The transaction was rolled back: an inner level called Rollback.");
		}

		/// <summary>Rolls the whole transaction back when the outermost level ends; without an open transaction it does nothing.</summary>
		public void Rollback()
		{
			if (current == null)
				return;
			current.RollbackOnly = true;
			if (--current.Depth > 0)
				return;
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

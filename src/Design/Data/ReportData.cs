/*
 * Maps report record operations onto stored procedures in the VC3Reporting schema, and also runs
 * report SQL and estimates how many rows it returns. Every public method builds an array of
 * parameters through the single instance held in `current`. It then passes a procedure name or SQL
 * text, with that array, to the instance's ExecuteNonQuery, ExecuteScalar or ExecuteReader.
 * Reader-returning methods hand the reader back unread, so the caller iterates and closes it.
 */
#pragma warning disable 1591

namespace OBSAVEL.Reporting.Design.Data
{

	/// <summary>
	/// Data layer for the Reporting.Report data object
	/// </summary>
	[OBSAVEL.ComponentModel.GeneratedAttribute ()]
	public class ReportData : OBSAVEL.Data.DataLayerBase
	{
		// Constructors ///////////////////////////////////////////////////////

		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		private ReportData() : base()
		{
		}

		// Properties /////////////////////////////////////////////////////////

		/// <summary>
		/// Gets the current <see cref="OBSAVEL.ComponentModel.ITransactionProvider" /> for the current scope.
		/// </summary>
		[OBSAVEL.ComponentModel.GeneratedAttribute (KeepComments = true)]
		public static OBSAVEL.ComponentModel.ITransactionProvider Transaction
		{
			get
			{
				// The static initializer for `current` runs before any static member is used, so
				// this never reads a null instance; all callers share its provider.
				return current.TransactionProvider;
			}
		}
		
		// Methods ////////////////////////////////////////////////////////////
		
		/// <summary>
		/// Invoke stored procedure VC3Reporting.Report_UpdateRecord
		/// </summary>
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		public static void UpdateRecord(System.Guid id, string title, string query, string path, string description, char type, char format)
		{
			// Title and path are sent as ANSI strings sized 200 and 300; query and description
			// carry no size; type and format travel as one fixed-length ANSI character each.
			System.Data.IDbDataParameter[] parms = {
				// @id
				current.CreateParameter("@id", System.Data.DbType.Guid, id),
				// @title
				current.CreateParameter("@title", System.Data.DbType.AnsiString, 200, title),
				// @query
				current.CreateParameter("@query", System.Data.DbType.AnsiString, query),
				// @path
				current.CreateParameter("@path", System.Data.DbType.AnsiString, 300, path),
				// @description
				current.CreateParameter("@description", System.Data.DbType.AnsiString, description),
				// @type
				current.CreateParameter("@type", System.Data.DbType.AnsiStringFixedLength, 1, type),
				// @format
				current.CreateParameter("@format", System.Data.DbType.AnsiStringFixedLength, 1, format)
			};

			// Any row count the call yields is discarded.
			current.ExecuteNonQuery("VC3Reporting.Report_UpdateRecord", parms);
		}
		
		/// <summary>
		/// Invoke stored procedure VC3Reporting.Report_InsertRecord
		/// </summary>
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		public static System.Guid InsertRecord(string title, string query, string path, string description, char type, char format)
		{
			// Same parameters as UpdateRecord but without @id, because the new identifier comes
			// back from the procedure.
			System.Data.IDbDataParameter[] parms = {
				// @title
				current.CreateParameter("@title", System.Data.DbType.AnsiString, 200, title),
				// @query
				current.CreateParameter("@query", System.Data.DbType.AnsiString, query),
				// @path
				current.CreateParameter("@path", System.Data.DbType.AnsiString, 300, path),
				// @description
				current.CreateParameter("@description", System.Data.DbType.AnsiString, description),
				// @type
				current.CreateParameter("@type", System.Data.DbType.AnsiStringFixedLength, 1, type),
				// @format
				current.CreateParameter("@format", System.Data.DbType.AnsiStringFixedLength, 1, format)
			};

			// The procedure's first scalar value must be a Guid; a DBNull or null result makes
			// this unboxing cast throw.
			return (System.Guid)current.ExecuteScalar("VC3Reporting.Report_InsertRecord", parms);
		}
		
		/// <summary>
		/// Invoke stored procedure VC3Reporting.Report_GetRecords
		/// </summary>
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		public static System.Data.IDataReader GetRecords(System.Guid[] ids)
		{
			// This overload and the IdentifierList overload send @ids to the same procedure,
			// leaving the encoding of the collection to CreateParameter.
			System.Data.IDbDataParameter[] parms = {
				// @ids
				current.CreateParameter("@ids", ids)
			};

			return current.ExecuteReader("VC3Reporting.Report_GetRecords", parms);
		}

		/// <summary>
		/// Invoke stored procedure VC3Reporting.Report_GetRecords
		/// </summary>
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		public static System.Data.IDataReader GetRecords(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
		{
			System.Data.IDbDataParameter[] parms = {
				// @ids
				current.CreateParameter("@ids", ids)
			};
			return current.ExecuteReader("VC3Reporting.Report_GetRecords", parms);
		}
		
		/// <summary>
		/// Invoke stored procedure VC3Reporting.Report_DeleteRecord
		/// </summary>
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		public static void DeleteRecord(System.Guid id)
		{
			// Only the identifier is needed to remove the record.
			System.Data.IDbDataParameter[] parms = {
				// @id
				current.CreateParameter("@id", System.Data.DbType.Guid, id)
			};

			current.ExecuteNonQuery("VC3Reporting.Report_DeleteRecord", parms);
		}
		
		/// <summary>
		/// Invoke stored procedure VC3Reporting.Report_GetRecordsByType
		/// </summary>
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		public static System.Data.IDataReader GetRecordsByType(string[] ids)
		{
			// Identifiers here are strings, unlike the Guid arrays that GetRecords takes.
			System.Data.IDbDataParameter[] parms = {
				// @ids
				current.CreateParameter("@ids", ids)
			};

			return current.ExecuteReader("VC3Reporting.Report_GetRecordsByType", parms);
		}

		/// <summary>
		/// Invoke stored procedure VC3Reporting.Report_GetRecordsByType
		/// </summary>
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		public static System.Data.IDataReader GetRecordsByType(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
		{
			System.Data.IDbDataParameter[] parms = {
				// @ids
				current.CreateParameter("@ids", ids)
			};
			return current.ExecuteReader("VC3Reporting.Report_GetRecordsByType", parms);
		}
		
		/// <summary>
		/// Invoke stored procedure VC3Reporting.Report_GetAllRecords
		/// </summary>
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		public static System.Data.IDataReader GetAllRecords()
		{
			// The procedure takes no parameters, so an empty array is passed rather than null.
			System.Data.IDbDataParameter[] parms = {
			};

			return current.ExecuteReader("VC3Reporting.Report_GetAllRecords", parms);
		}
		
		/// <summary>
		/// Invoke stored procedure VC3Reporting.Report_IsUniqueTitle
		/// </summary>
		[OBSAVEL.ComponentModel.GeneratedAttribute ()]
		public static bool IsUniqueTitle(string title, System.Guid report)
		{
			System.Data.IDbDataParameter[] parms = {
				// @title
				current.CreateParameter("@title", System.Data.DbType.AnsiString, 200, title),
				// @report
				current.CreateParameter("@report", System.Data.DbType.Guid, report)
			};

			// The scalar must unbox to bool, so the procedure has to return a non-null bit value.
			return (bool)current.ExecuteScalar("VC3Reporting.Report_IsUniqueTitle", parms);
		}
		
		/// <summary>
		/// Runs caller-supplied SQL text through the same ExecuteReader that the procedure calls
		/// use.
		/// </summary>
		public static System.Data.IDataReader GetReportData(string sql)
		{
			// No parameters are bound, so any values the query needs must already be written into
			// the text.
			System.Data.IDbDataParameter[] parms = {};

			return current.ExecuteReader(sql, parms);
		}
		
		public static double EstimateRecordCount(string sql)
		{
			// Asks for a query plan instead of running the query, so no rows are read.
			OBSAVEL.Data.QueryPlan plan = current.GetQueryPlan(sql);
			// Returns the planner's row estimate, which may be fractional and is not an exact
			// count.
			return plan.EstimatedRows;
		}
		
		/// <summary>
		/// The private constructor makes this the only ReportData instance, shared by all static
		/// methods.
		/// </summary>
		private static ReportData current = new ReportData(); 
	}
}

#pragma warning restore 1591

using System;
using System.Data;

using OBSAVEL.ComponentModel;
using OBSAVEL.Data;
using static OBSAVEL.ComponentModel.TransactionalBase;

namespace OBSAVEL.Reporting.Design.Data
{
	/// <summary>
	/// Provides access to <see cref="IDataLayer"/> methods for the qryReportColumn_GetRecord and qryReportColumn_InsertRecord queries.
	/// </summary>
	[Generated]
	public class ReportColumnData : DataLayerBase
	{
		/// <summary>
		/// The constructor is private so that the single static instance below is the only one; all
		/// access goes through the static methods.
		/// </summary>
		[Generated]
		private ReportColumnData() { }
		/// <summary>
		/// One shared instance serves every call, so any state kept by DataLayerBase is shared
		/// across threads and callers.
		/// </summary>
		private static ReportColumnData current = new ReportColumnData();




		/// <summary>
		/// Gets a new <see cref="ITransactionProvider"/>.
		/// </summary>
		[Generated(KeepComments=true)]
		public static ITransactionProvider Transaction
		{
			// Each read of this property asks the data layer for a provider, so callers wanting
			// one transaction must keep the returned value rather than read it twice.
			get { return current.TransactionProvider; }
		}


		/// <summary>
		/// Updates the RezDocReportColumn table.
		/// </summary>
		[Generated]
		public static void UpdateRecord(Guid id, Int32 sequence, Guid report, Char type, Guid schemaColumn, Guid reportTypeTable)
		{
			// The array size must match the number of parameters the stored procedure expects;
			// adding a column means growing this array and adding an index.
			IDbDataParameter[] args = new IDbDataParameter[6];
			args[0] = current.CreateParameter("@id", DbType.Guid, id);
			args[1] = current.CreateParameter("@sequence", DbType.Int32, sequence);
			args[2] = current.CreateParameter("@report", DbType.Guid, report);
			// The type is sent as a fixed-length ANSI string of length 1, so the Char must be a
			// single-byte character for the value to round-trip.
			args[3] = current.CreateParameter("@type", DbType.AnsiStringFixedLength, 1, type);
			args[4] = current.CreateParameter("@schemaColumn", DbType.Guid, schemaColumn);
			args[5] = current.CreateParameter("@reportTypeTable", DbType.Guid, reportTypeTable);
			current.ExecuteNonQuery("VC3Reporting.ReportColumn_UpdateRecord", args);
		}
	

		/// <summary>
		/// Inserts a record to the RezDocReportColumn table.
		/// </summary>
		[Generated]
		public static Guid InsertRecord(Int32 sequence, Guid report, Char type, Guid schemaColumn, Guid reportTypeTable)
		{
			// No id is passed on insert; the stored procedure creates it and returns it as the
			// scalar result.
			IDbDataParameter[] args = new IDbDataParameter[5];
			args[0] = current.CreateParameter("@sequence", DbType.Int32, sequence);
			args[1] = current.CreateParameter("@report", DbType.Guid, report);
			args[2] = current.CreateParameter("@type", DbType.AnsiStringFixedLength, 1, type);
			args[3] = current.CreateParameter("@schemaColumn", DbType.Guid, schemaColumn);
			args[4] = current.CreateParameter("@reportTypeTable", DbType.Guid, reportTypeTable);
			// The cast assumes the procedure returns a GUID; a null or DBNull result throws here.
			return (Guid)current.ExecuteScalar("VC3Reporting.ReportColumn_InsertRecord", args);
		}
	

		/// <summary>
		/// Returns data from the RezDocReportColumn table.
		/// </summary>
		[Generated]
		public static IDataReader GetRecords(Guid[] ids)
		{
			IDbDataParameter[] args = new IDbDataParameter[1];
			// The GUID array is passed as a single parameter, so the procedure receives the whole
			// set of ids in one call rather than one call per id.
			args[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportColumn_GetRecords", args);
		}
	
		/// <summary>
		/// Returns data from the RezDocReportColumn table.
		/// </summary>
		[Generated]
		public static IDataReader GetRecords(IdentifierList ids)
		{
			IDbDataParameter[] args = new IDbDataParameter[1];
			// This overload takes an IdentifierList instead of an array but calls the same
			// procedure with the same parameter name.
			args[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportColumn_GetRecords", args);
		}


		/// <summary>
		/// Deletes a record from the RezDocReportColumn table.
		/// </summary>
		[Generated]
		public static void DeleteRecord(Guid id)
		{
			// Deletion is by id only; whether dependent filter column rows are removed is left to
			// the stored procedure.
			IDbDataParameter[] args = new IDbDataParameter[1];
			args[0] = current.CreateParameter("@id", DbType.Guid, id);
			current.ExecuteNonQuery("VC3Reporting.ReportColumn_DeleteRecord", args);
		}
	

		/// <summary>
		/// Returns data from the RezDocReportColumn table.
		/// </summary>
		[Generated]
		public static IDataReader GetRecordsByReport(Guid[] ids)
		{
			// These ids are report identifiers, not column identifiers, and select every column
			// belonging to those reports.
			IDbDataParameter[] args = new IDbDataParameter[1];
			args[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportColumn_GetRecordsByReport", args);
		}
	
		/// <summary>
		/// Returns data from the RezDocReportColumn table.
		/// </summary>
		[Generated]
		public static IDataReader GetRecordsByReport(IdentifierList ids)
		{
			IDbDataParameter[] args = new IDbDataParameter[1];
			args[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportColumn_GetRecordsByReport", args);
		}
	

		/// <summary>
		/// Returns data from the RezDocReportColumn table.
		/// </summary>
		[Generated]
		public static IDataReader GetRecordsByColumn(Guid[] ids)
		{
			// These ids select report columns by their schema column.
			IDbDataParameter[] args = new IDbDataParameter[1];
			args[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportColumn_GetRecordsByColumn", args);
		}
	
		/// <summary>
		/// Returns data from the RezDocReportColumn table.
		/// </summary>
		[Generated]
		public static IDataReader GetRecordsByColumn(IdentifierList ids)
		{
			IDbDataParameter[] args = new IDbDataParameter[1];
			args[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportColumn_GetRecordsByColumn", args);
		}
	}
}

using System;
using System.Data;

using OBSAVEL.ComponentModel;
using OBSAVEL.Data;
using static OBSAVEL.ComponentModel.TransactionalBase;

namespace OBSAVEL.Reporting.Design.Data
{
	/// <summary>
	/// Provides access to <see cref="IDataLayer"/> methods for the qryReportFilterColumn_GetRecord and qryReportFilterColumn_InsertRecord queries.
	/// </summary>
	[Generated]
	public class ReportFilterColumnData : DataLayerBase
	{
		/// <summary>
		/// Private so the static instance below is the only one.
		/// </summary>
		[Generated]
		private ReportFilterColumnData() { }
		private static ReportFilterColumnData current = new ReportFilterColumnData();




		/// <summary>
		/// Gets a new <see cref="ITransactionProvider"/>.
		/// </summary>
		[Generated(KeepComments=true)]
		public static ITransactionProvider Transaction
		{
			// Each read returns the provider from the shared instance; keep the returned value to
			// use one transaction across several calls.
			get { return current.TransactionProvider; }
		}


		/// <summary>
		/// Updates the RezDocReportFilterColumn table.
		/// </summary>
		[Generated]
		public static void UpdateRecord(Guid id, Guid schemaOperator, Boolean nullable)
		{
			// A filter column row holds only the operator and nullable flag; the shared column
			// data is updated through ReportColumnData.
			IDbDataParameter[] args = new IDbDataParameter[3];
			args[0] = current.CreateParameter("@id", DbType.Guid, id);
			args[1] = current.CreateParameter("@schemaOperator", DbType.Guid, schemaOperator);
			args[2] = current.CreateParameter("@nullable", DbType.Boolean, nullable);
			current.ExecuteNonQuery("VC3Reporting.ReportFilterColumn_UpdateRecord", args);
		}
	

		/// <summary>
		/// Inserts a record to the RezDocReportFilterColumn table.
		/// </summary>
		[Generated]
		public static void InsertRecord(Guid id, Guid schemaOperator, Boolean nullable)
		{
			// The id is supplied by the caller, so the ReportColumn record must already exist
			// before this row is inserted.
			IDbDataParameter[] args = new IDbDataParameter[3];
			args[0] = current.CreateParameter("@id", DbType.Guid, id);
			args[1] = current.CreateParameter("@schemaOperator", DbType.Guid, schemaOperator);
			args[2] = current.CreateParameter("@nullable", DbType.Boolean, nullable);
			current.ExecuteNonQuery("VC3Reporting.ReportFilterColumn_InsertRecord", args);
		}
	

		/// <summary>
		/// Returns data from the RezDocReportFilterColumn table.
		/// </summary>
		[Generated]
		public static IDataReader GetRecords(Guid[] ids)
		{
			// The whole id set is passed as one parameter to a single procedure call.
			IDbDataParameter[] args = new IDbDataParameter[1];
			args[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportFilterColumn_GetRecords", args);
		}
	
		/// <summary>
		/// Returns data from the RezDocReportFilterColumn table.
		/// </summary>
		[Generated]
		public static IDataReader GetRecords(IdentifierList ids)
		{
			IDbDataParameter[] args = new IDbDataParameter[1];
			args[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportFilterColumn_GetRecords", args);
		}


		/// <summary>
		/// Deletes a record from the RezDocReportFilterColumn table.
		/// </summary>
		[Generated]
		public static void DeleteRecord(Guid id)
		{
			// Only the filter column row is named here; the matching ReportColumn row is deleted
			// through ReportColumnData.
			IDbDataParameter[] args = new IDbDataParameter[1];
			args[0] = current.CreateParameter("@id", DbType.Guid, id);
			current.ExecuteNonQuery("VC3Reporting.ReportFilterColumn_DeleteRecord", args);
		}


		/// <summary>
		/// Returns data from the RezDocReportFilterColumn table.
		/// </summary>
		[Generated]
		public static IDataReader GetRecordsByReport(Guid[] ids)
		{
			// These ids are report identifiers and return every filter column of those reports.
			IDbDataParameter[] args = new IDbDataParameter[1];
			args[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportFilterColumn_GetRecordsByReport", args);
		}
	
		/// <summary>
		/// Returns data from the RezDocReportFilterColumn table.
		/// </summary>
		[Generated]
		public static IDataReader GetRecordsByReport(IdentifierList ids)
		{
			IDbDataParameter[] args = new IDbDataParameter[1];
			args[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportFilterColumn_GetRecordsByReport", args);
		}
	}
}

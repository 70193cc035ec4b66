/*
 * Static data access for report column parameter values, where every call runs a stored procedure
 * through one private singleton. Each method builds a parameter array in the procedure's order and
 * hands it to the inherited execute helpers, so all calls share that instance's transaction
 * provider. Inserts return the new Guid key from the procedure. Reads return an IDataReader
 * selected either by the records' own ids or by report column ids.
 */
using System;
using System.Data;
using OBSAVEL.ComponentModel;
using OBSAVEL.Data;

namespace OBSAVEL.Reporting.Design.Data
{
	#region CSLA object: ReportColumnParameterValueData
	/// <summary>
    /// Data layer for the ReportColumnParameterValue business object.
	/// </summary>
	#pragma warning disable 1591 // disable warning for contained members
	#pragma warning disable 1573
	[GeneratedAttribute()]
	public class ReportColumnParameterValueData : DataLayerBase
	{
		#region Singleton

		[GeneratedAttribute()]
		private ReportColumnParameterValueData() {}

		/// <summary>
		/// Created once when the type is first used; every static method goes through this
		/// instance, so they all share one connection and transaction setup.
		/// </summary>
		private static ReportColumnParameterValueData current = new ReportColumnParameterValueData();

		#endregion

		#region Public Transactional Methods

		/// <summary>
		/// Callers use this provider to enlist several of the calls below in one transaction, since
		/// the calls themselves take none.
		/// </summary>
		[GeneratedAttribute(KeepComments=true)]
		public static ITransactionProvider Transaction { get { return current.TransactionProvider; } }

		#endregion

		#region Public Nontransactional Methods

		[GeneratedAttribute()]
		public static void UpdateRecord(Guid id, string valueExpression, Guid reportColumn, Guid schemaTableParameter)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[4];
			parameters[0] = current.CreateParameter("@id", DbType.Guid, id);
			// Declared as a non-Unicode string with size 100; the insert below declares it the
			// same way.
			parameters[1] = current.CreateParameter("@valueExpression", DbType.AnsiString, 100, valueExpression);
			parameters[2] = current.CreateParameter("@reportColumn", DbType.Guid, reportColumn);
			parameters[3] = current.CreateParameter("@schemaTableParameter", DbType.Guid, schemaTableParameter);
			current.ExecuteNonQuery("VC3Reporting.ReportColumnParameterValue_UpdateRecord", parameters);
		}

		[GeneratedAttribute()]
		public static Guid InsertRecord(string valueExpression, Guid reportColumn, Guid schemaTableParameter)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[3];
			parameters[0] = current.CreateParameter("@valueExpression", DbType.AnsiString, 100, valueExpression);
			parameters[1] = current.CreateParameter("@reportColumn", DbType.Guid, reportColumn);
			parameters[2] = current.CreateParameter("@schemaTableParameter", DbType.Guid, schemaTableParameter);
			// Unboxing the scalar to Guid throws if the procedure returns null, DBNull or any
			// other type.
			return (Guid)current.ExecuteScalar("VC3Reporting.ReportColumnParameterValue_InsertRecord", parameters);
		}

		[GeneratedAttribute()]
		public static IDataReader GetRecords(Guid[] ids)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			// No DbType is given here, so the inherited CreateParameter overload decides how the
			// id array is passed.
			parameters[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportColumnParameterValue_GetRecords", parameters);
		}

		/// <summary>
		/// Same procedure as the array overload; only the way the id set is supplied differs.
		/// </summary>
		[GeneratedAttribute()]
		public static IDataReader GetRecords(BusinessObject.IdentifierList ids)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			parameters[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportColumnParameterValue_GetRecords", parameters);
		}

		[GeneratedAttribute()]
		public static void DeleteRecord(Guid id)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			parameters[0] = current.CreateParameter("@id", DbType.Guid, id);
			current.ExecuteNonQuery("VC3Reporting.ReportColumnParameterValue_DeleteRecord", parameters);
		}

		[GeneratedAttribute()]
		public static IDataReader GetRecordsByReportColumn(Guid[] ids)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			// The parameter is still named @ids, but the procedure name shows these are report
			// column ids, not record ids, so one call can return the values for several columns.
			parameters[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportColumnParameterValue_GetRecordsByReportColumn", parameters);
		}

		[GeneratedAttribute()]
		public static IDataReader GetRecordsByReportColumn(BusinessObject.IdentifierList ids)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			parameters[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportColumnParameterValue_GetRecordsByReportColumn", parameters);
		}

		#endregion
	}
	#pragma warning restore 1573
	#pragma warning restore 1591
	#endregion
}

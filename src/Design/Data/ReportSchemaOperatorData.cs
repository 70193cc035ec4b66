/*
 * Static data-access methods for operator records and for their links to single-character data
 * type keys, each forwarding to one stored procedure. Every call goes through the one private
 * instance held in current, which supplies parameter creation and execution through DataLayerBase.
 * A method fills an IDbDataParameter array in a fixed order, then runs ExecuteNonQuery for writes,
 * ExecuteScalar for the insert that returns a new Guid, or ExecuteReader for lookups by a list of
 * ids. Transaction exposes that same instance's provider.
 */
using System;
using System.Data;
using static OBSAVEL.ComponentModel.TransactionalBase;
using OBSAVEL.ComponentModel;
using OBSAVEL.Data;

namespace OBSAVEL.Reporting.Design.Data
{	
	[Generated]
	public class ReportSchemaOperatorData : DataLayerBase {
		/// <summary>
		/// Created once when the class is initialised; the private constructor keeps it the only
		/// instance, so every static method below shares its state.
		/// </summary>
		private static ReportSchemaOperatorData current = new ReportSchemaOperatorData();
		[Generated]
		private ReportSchemaOperatorData() {}
		
		#region Transaction
		
		[Generated(KeepComments = true)]
		public static ITransactionProvider Transaction {
			get {
				// Hands out the provider of the shared instance that every method in this class
				// runs through.
				return ReportSchemaOperatorData.current.TransactionProvider;
			}
		}
		
		#endregion
		
		#region ReportSchemaOperator insert, update and delete
		
		
		[Generated]
		public static void UpdateRecord(Guid id, string name, string expression, string concatExpression, string findRegex, string replaceRegex, Int32 sequence, Boolean allowMultipleValues) {
			// The id selects the row and the other seven values replace its fields. The third
			// argument on each string parameter is its declared length (20 for name, findRegex and
			// replaceRegex, 500 for expression, 3 for concatExpression); InsertRecord repeats the
			// same lengths, so a change to one belongs in both methods and in the procedure.
			IDbDataParameter[] parameters = new IDbDataParameter[8];
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@id", System.Data.DbType.Guid, id);
			parameters[1] = ReportSchemaOperatorData.current.CreateParameter("@name", System.Data.DbType.AnsiString, 20, name);
			parameters[2] = ReportSchemaOperatorData.current.CreateParameter("@expression", System.Data.DbType.AnsiString, 500, expression);
			parameters[3] = ReportSchemaOperatorData.current.CreateParameter("@concatExpression", System.Data.DbType.AnsiString, 3, concatExpression);
			parameters[4] = ReportSchemaOperatorData.current.CreateParameter("@findRegex", System.Data.DbType.AnsiString, 20, findRegex);
			parameters[5] = ReportSchemaOperatorData.current.CreateParameter("@replaceRegex", System.Data.DbType.AnsiString, 20, replaceRegex);
			parameters[6] = ReportSchemaOperatorData.current.CreateParameter("@sequence", System.Data.DbType.Int32, sequence);
			parameters[7] = ReportSchemaOperatorData.current.CreateParameter("@allowMultipleValues", System.Data.DbType.Boolean, allowMultipleValues);
			ReportSchemaOperatorData.current.ExecuteNonQuery("VC3Reporting.ReportSchemaOperator_UpdateRecord", parameters);
		}
		
		[Generated]
		public static Guid InsertRecord(String name, String expression, String concatExpression, String findRegex, String replaceRegex, Int32 sequence, Boolean allowMultipleValues) {
			IDbDataParameter[] parameters = new IDbDataParameter[7];
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@name", System.Data.DbType.AnsiString, 20, name);
			parameters[1] = ReportSchemaOperatorData.current.CreateParameter("@expression", System.Data.DbType.AnsiString, 500, expression);
			parameters[2] = ReportSchemaOperatorData.current.CreateParameter("@concatExpression", System.Data.DbType.AnsiString, 3, concatExpression);
			parameters[3] = ReportSchemaOperatorData.current.CreateParameter("@findRegex", System.Data.DbType.AnsiString, 20, findRegex);
			parameters[4] = ReportSchemaOperatorData.current.CreateParameter("@replaceRegex", System.Data.DbType.AnsiString, 20, replaceRegex);
			parameters[5] = ReportSchemaOperatorData.current.CreateParameter("@sequence", System.Data.DbType.Int32, sequence);
			parameters[6] = ReportSchemaOperatorData.current.CreateParameter("@allowMultipleValues", System.Data.DbType.Boolean, allowMultipleValues);
			// The procedure's single result is unboxed to Guid; a null result throws
			// NullReferenceException and DBNull or any other type throws InvalidCastException, so
			// the procedure has to return a uniqueidentifier.
			return (Guid) ReportSchemaOperatorData.current.ExecuteScalar("VC3Reporting.ReportSchemaOperator_InsertRecord", parameters);
		}




		
		[Generated]
		public static IDataReader GetRecords(Guid[] ids) {
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			// The whole id array goes in as one parameter through the overload without a DbType,
			// so one call fetches every row; the reader is returned open and the caller has to
			// close it.
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@ids", ids);
			return ReportSchemaOperatorData.current.ExecuteReader("VC3Reporting.ReportSchemaOperator_GetRecords", parameters);
		}

		[Generated]
		public static IDataReader GetRecords(IdentifierList ids) {
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			// Same procedure and parameter name as the Guid[] overload, for ids already held in an
			// IdentifierList.
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@ids", ids);
			return ReportSchemaOperatorData.current.ExecuteReader("VC3Reporting.ReportSchemaOperator_GetRecords", parameters);
		}
		[Generated]
		public static void DeleteRecord(Guid id) {
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@id", System.Data.DbType.Guid, id);
			ReportSchemaOperatorData.current.ExecuteNonQuery("VC3Reporting.ReportSchemaOperator_DeleteRecord", parameters);
		}

		#endregion
		#region reportSchemaDataTypeOperatorAssociation association

		[Generated]
		public static IDataReader GetRecordsForReportSchemaDataTypeOperatorAssociation(string[] ids) {
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			// Ids are strings here, unlike the Guid ids of GetRecords, and are passed as one list
			// parameter to the association procedure.
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@ids", ids);
			return ReportSchemaOperatorData.current.ExecuteReader("VC3Reporting.ReportSchemaOperator_GetRecordsForReportSchemaDataTypeOperatorAssociation", parameters);
		}

		[Generated]
		public static IDataReader GetRecordsForReportSchemaDataTypeOperatorAssociation(IdentifierList ids) {
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@ids", ids);
			return ReportSchemaOperatorData.current.ExecuteReader("VC3Reporting.ReportSchemaOperator_GetRecordsForReportSchemaDataTypeOperatorAssociation", parameters);
		}
		[Generated]
		public static void InsertRecordsForReportSchemaDataTypeOperatorAssociation(char id, Guid[] ids) {
			IDbDataParameter[] parameters = new IDbDataParameter[2];
			// The data type key is one character sent as a fixed-length ANSI string of length 1;
			// ids lists the Guids to link to it in one call.
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
			parameters[1] = ReportSchemaOperatorData.current.CreateParameter("@ids", ids);
			ReportSchemaOperatorData.current.ExecuteNonQuery("VC3Reporting.ReportSchemaOperator_InsertRecordsForReportSchemaDataTypeOperatorAssociation", parameters);
		}

		[Generated]
		public static void InsertRecordsForReportSchemaDataTypeOperatorAssociation(Identifier id, IdentifierList ids) {
			IDbDataParameter[] parameters = new IDbDataParameter[2];
			// Only the first entry of id.Values is sent, matching the single-character key of the
			// char overload.
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id.Values[0]);
			parameters[1] = ReportSchemaOperatorData.current.CreateParameter("@ids", ids);
			ReportSchemaOperatorData.current.ExecuteNonQuery("VC3Reporting.ReportSchemaOperator_InsertRecordsForReportSchemaDataTypeOperatorAssociation", parameters);
		}
		[Generated]
		public static void DeleteRecordsForReportSchemaDataTypeOperatorAssociation(char schemaDataType, Guid[] ids) {
			IDbDataParameter[] parameters = new IDbDataParameter[2];
			// This procedure takes the key as @schemaDataType while the insert procedure takes it
			// as @id; each name has to stay as its procedure declares it.
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@schemaDataType", DbType.AnsiStringFixedLength, 1, schemaDataType);
			parameters[1] = ReportSchemaOperatorData.current.CreateParameter("@ids", ids);
			ReportSchemaOperatorData.current.ExecuteNonQuery("VC3Reporting.ReportSchemaOperator_DeleteRecordsForReportSchemaDataTypeOperatorAssociation", parameters);
		}

		[Generated]
		public static void DeleteRecordsForReportSchemaDataTypeOperatorAssociation(Identifier id, IdentifierList ids) {
			IDbDataParameter[] parameters = new IDbDataParameter[2];
			// Same as the char overload, reading the key from the first entry of id.Values.
			parameters[0] = ReportSchemaOperatorData.current.CreateParameter("@schemaDataType", DbType.AnsiStringFixedLength, 1, id.Values[0]);
			parameters[1] = ReportSchemaOperatorData.current.CreateParameter("@ids", ids);
			ReportSchemaOperatorData.current.ExecuteNonQuery("VC3Reporting.ReportSchemaOperator_DeleteRecordsForReportSchemaDataTypeOperatorAssociation", parameters);
		}
	
		#endregion
	}
}

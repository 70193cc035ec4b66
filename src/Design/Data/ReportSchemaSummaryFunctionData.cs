/*
 * Wraps a set of stored procedures for summary function records and their links to schema data
 * types and report select columns. One private instance of the data-layer base class is held in a
 * static field. Every static method builds a fixed-size parameter array on that instance, names a
 * procedure in the VC3Reporting schema, and passes both to ExecuteNonQuery, ExecuteScalar or
 * ExecuteReader. Where a method has two overloads, they differ only in how the keys arrive: as a
 * char and a string array, or as identifier objects.
 */
using System;
using System.Data;
using OBSAVEL.ComponentModel;
using OBSAVEL.Data;

namespace OBSAVEL.Reporting.Design.Data
{
	[global::OBSAVEL.ComponentModel.Generated]
	public class ReportSchemaSummaryFunctionData : OBSAVEL.Data.DataLayerBase
	{
		/// <summary>
		/// This is the only instance, since the constructor is private, so every static method
		/// below runs its commands through it and shares whatever it holds, including its
		/// TransactionProvider.
		/// </summary>
		static ReportSchemaSummaryFunctionData current = new ReportSchemaSummaryFunctionData();
		
		[global::OBSAVEL.ComponentModel.Generated]
		private ReportSchemaSummaryFunctionData()
		{
		}

        [global::OBSAVEL.ComponentModel.Generated(KeepComments = true)]
		public static ITransactionProvider Transaction
		{
			get 
			{
				return current.TransactionProvider;
			}
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static void UpdateRecord(char id, string name, int sequence, string functionExpression)
		{
			IDbDataParameter[] p = new IDbDataParameter[4];

			p[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
			p[1] = current.CreateParameter("@name", DbType.AnsiString, 20, name);
			p[2] = current.CreateParameter("@sequence", DbType.Int32, sequence);
			p[3] = current.CreateParameter("@functionExpression", DbType.AnsiString, 50, functionExpression);

			current.ExecuteNonQuery("VC3Reporting.ReportSchemaSummaryFunction_UpdateRecord", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static char InsertRecord(char id, string name, int sequence, string functionExpression)
		{
			IDbDataParameter[] p = new IDbDataParameter[4];

			p[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
			p[1] = current.CreateParameter("@name", DbType.AnsiString, 20, name);
			p[2] = current.CreateParameter("@sequence", DbType.Int32, sequence);
			p[3] = current.CreateParameter("@functionExpression", DbType.AnsiString, 50, functionExpression);

			return Convert.ToChar(current.ExecuteScalar("VC3Reporting.ReportSchemaSummaryFunction_InsertRecord", p));
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static IDataReader GetRecords(string[] ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[1];

			p[0] = current.CreateParameter("@ids", ids);

			return current.ExecuteReader("VC3Reporting.ReportSchemaSummaryFunction_GetRecords", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static IDataReader GetRecords(BusinessObject.IdentifierList ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[1];

			p[0] = current.CreateParameter("@ids", ids);

			return current.ExecuteReader("VC3Reporting.ReportSchemaSummaryFunction_GetRecords", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static void DeleteRecord(char id)
		{
			IDbDataParameter[] p = new IDbDataParameter[1];

			p[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);

			current.ExecuteNonQuery("VC3Reporting.ReportSchemaSummaryFunction_DeleteRecord", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static IDataReader GetRecordsForReportSchemaDataTypeSummaryFunctionAssociation(string[] ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[1];
			p[0] = current.CreateParameter("@ids", ids);

			return current.ExecuteReader("VC3Reporting.ReportSchemaSummaryFunction_GetRecordsForReportSchemaDataTypeSummaryFunctionAssociation", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static IDataReader GetRecordsForReportSchemaDataTypeSummaryFunctionAssociation(BusinessObject.IdentifierList ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[1];
			p[0] = current.CreateParameter("@ids", ids);

			return current.ExecuteReader("VC3Reporting.ReportSchemaSummaryFunction_GetRecordsForReportSchemaDataTypeSummaryFunctionAssociation", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static void InsertRecordsForReportSchemaDataTypeSummaryFunctionAssociation(char id, string[] ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[2];
			p[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
			p[1] = current.CreateParameter("@ids", ids);

			current.ExecuteNonQuery("VC3Reporting.ReportSchemaSummaryFunction_InsertRecordsForReportSchemaDataTypeSummaryFunctionAssociation", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static void InsertRecordsForReportSchemaDataTypeSummaryFunctionAssociation(BusinessObject.Identifier id, BusinessObject.IdentifierList ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[2];
			// Only the first value of the identifier is sent, bound with the same one-character
			// type as the char overload, so this overload fits single-part keys.
			p[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id.Values[0]);
			p[1] = current.CreateParameter("@ids", ids);

			current.ExecuteNonQuery("VC3Reporting.ReportSchemaSummaryFunction_InsertRecordsForReportSchemaDataTypeSummaryFunctionAssociation", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static void DeleteRecordsForReportSchemaDataTypeSummaryFunctionAssociation(char schemaDataType, string[] ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[2];
			// The single key is sent here as @schemaDataType, not @id as in the insert method;
			// each name has to match the parameter its own procedure declares.
			p[0] = current.CreateParameter("@schemaDataType", DbType.AnsiStringFixedLength, 1, schemaDataType);
			p[1] = current.CreateParameter("@ids", ids);

			current.ExecuteNonQuery("VC3Reporting.ReportSchemaSummaryFunction_DeleteRecordsForReportSchemaDataTypeSummaryFunctionAssociation", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static void DeleteRecordsForReportSchemaDataTypeSummaryFunctionAssociation(BusinessObject.Identifier id, BusinessObject.IdentifierList ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[2];
			// As in the insert overload, only id.Values[0] is used, here bound to @schemaDataType.
			p[0] = current.CreateParameter("@schemaDataType", DbType.AnsiStringFixedLength, 1, id.Values[0]);
			p[1] = current.CreateParameter("@ids", ids);

			current.ExecuteNonQuery("VC3Reporting.ReportSchemaSummaryFunction_DeleteRecordsForReportSchemaDataTypeSummaryFunctionAssociation", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static IDataReader GetRecordsForReportSelectColumnSummaryFunctionAssociation(BusinessObject.IdentifierList ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[1];
			p[0] = current.CreateParameter("@ids", ids);

			return current.ExecuteReader("VC3Reporting.ReportSchemaSummaryFunction_GetRecordsForReportSelectColumnSummaryFunctionAssociation", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static void InsertRecordsForReportSelectColumnSummaryFunctionAssociation(BusinessObject.Identifier id, BusinessObject.IdentifierList ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[2];
			// Select column keys are GUIDs, unlike the one-character keys of the data-type
			// association; the first identifier value is bound as @selectColumn.
			p[0] = current.CreateParameter("@selectColumn", DbType.Guid, id.Values[0]);
			p[1] = current.CreateParameter("@ids", ids);

			current.ExecuteNonQuery("VC3Reporting.ReportSchemaSummaryFunction_InsertRecordsForReportSelectColumnSummaryFunctionAssociation", p);
		}

		[global::OBSAVEL.ComponentModel.Generated]
		public static void DeleteRecordsForReportSelectColumnSummaryFunctionAssociation(BusinessObject.Identifier id, BusinessObject.IdentifierList ids)
		{
			IDbDataParameter[] p = new IDbDataParameter[2];
			// The delete procedure takes the same GUID key under the name @reportSelectColumn
			// instead of @selectColumn, matching its own declared parameter.
			p[0] = current.CreateParameter("@reportSelectColumn", DbType.Guid, id.Values[0]);
			p[1] = current.CreateParameter("@ids", ids);

			current.ExecuteNonQuery("VC3Reporting.ReportSchemaSummaryFunction_DeleteRecordsForReportSelectColumnSummaryFunctionAssociation", p);
		}
	}
}

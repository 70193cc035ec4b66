/*
 * Wraps a set of stored procedures for report schema table parameter records behind static
 * methods. Each method packs its arguments into an array of named parameters and hands it to one
 * shared private instance, which runs the procedure. The insert returns the new record's Guid,
 * update and delete return nothing, and the retrieval methods return open readers. Because every
 * call goes through that same instance, all of them share the transaction provider exposed by
 * Transaction.
 */
using System;
using System.Data;
using OBSAVEL.ComponentModel;
using static OBSAVEL.ComponentModel.TransactionalBase;
using OBSAVEL.Data;

namespace OBSAVEL.Reporting.Design.Data
{
    [GeneratedAttribute()]
    public class ReportSchemaTableParameterData : DataLayerBase
    {
        /// <summary>
        /// Private so that the only instance is the static current field; callers use the static
        /// methods instead of constructing this class.
        /// </summary>
        [GeneratedAttribute()]
        private ReportSchemaTableParameterData()
        {
        }

        /// <summary>
        /// Singleton core instance for all standard methods.
        /// </summary>
        [GeneratedAttribute()]
        private static ReportSchemaTableParameterData current = new ReportSchemaTableParameterData();

        #region Transaction
        /// <summary>
        /// Gets the transaction wrapper for the object to manage transaction
        /// state and control.
        /// </summary>
        [GeneratedAttribute(KeepComments = true)]
        public static ITransactionProvider Transaction
        {
            get
            {
                // Returns the provider held by the shared instance; the cast throws
                // InvalidCastException if the object it holds does not implement
                // ITransactionProvider.
                return ((ITransactionProvider)(current.TransactionProvider));
            }
        }
        #endregion

        #region Update
        #region Normal
        /// <summary>
        /// Sends all six field values together with the record's id, so every field is written on
        /// each update; the id takes slot 0, shifting the other values one slot later than in
        /// InsertRecord.
        /// </summary>
        [GeneratedAttribute()]
        public static void UpdateRecord(System.Guid id, string name, bool isRequired, int sequence, System.Guid schemaColumn, System.Guid schemaOperator, System.Guid schemaTable)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[7];
            parameters[0] = current.CreateParameter("@id", DbType.Guid, ((object)(id)));
            // The name is sent as a non-Unicode string with a declared size of 50, matching the
            // sizing InsertRecord uses.
            parameters[1] = current.CreateParameter("@name", DbType.AnsiString, 50, ((object)(name)));
            parameters[2] = current.CreateParameter("@isRequired", DbType.Boolean, ((object)(isRequired)));
            parameters[3] = current.CreateParameter("@sequence", DbType.Int32, ((object)(sequence)));
            parameters[4] = current.CreateParameter("@schemaColumn", DbType.Guid, ((object)(schemaColumn)));
            parameters[5] = current.CreateParameter("@schemaOperator", DbType.Guid, ((object)(schemaOperator)));
            parameters[6] = current.CreateParameter("@schemaTable", DbType.Guid, ((object)(schemaTable)));
            current.ExecuteNonQuery("VC3Reporting.ReportSchemaTableParameter_UpdateRecord", parameters);
        }

        #endregion
        #endregion

        #region Insert
        #region Normal
        /// <summary>
        /// No id is passed in; the new record's Guid comes back as the procedure's scalar result.
        /// </summary>
        [GeneratedAttribute()]
        public static System.Guid InsertRecord(string name, bool isRequired, int sequence, System.Guid schemaColumn, System.Guid schemaOperator, System.Guid schemaTable)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[6];
            parameters[0] = current.CreateParameter("@name", DbType.AnsiString, 50, ((object)(name)));
            parameters[1] = current.CreateParameter("@isRequired", DbType.Boolean, ((object)(isRequired)));
            parameters[2] = current.CreateParameter("@sequence", DbType.Int32, ((object)(sequence)));
            parameters[3] = current.CreateParameter("@schemaColumn", DbType.Guid, ((object)(schemaColumn)));
            parameters[4] = current.CreateParameter("@schemaOperator", DbType.Guid, ((object)(schemaOperator)));
            parameters[5] = current.CreateParameter("@schemaTable", DbType.Guid, ((object)(schemaTable)));
            // ExecuteScalar returns object, so the result is unboxed to Guid; a null or DBNull
            // result makes this throw instead of yielding Guid.Empty.
            return ((System.Guid)(current.ExecuteScalar("VC3Reporting.ReportSchemaTableParameter_InsertRecord", parameters)));
        }

        #endregion
        #endregion

        #region Record Retrieval
        #region Guid[]
        /// <summary>
        /// This method is generated from the Guid[] method signature.
        /// </summary>
        [GeneratedAttribute()]
        public static IDataReader GetRecords(System.Guid[] ids)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            // The cast to Array selects the CreateParameter overload that takes an Array, so the
            // whole id set travels as the single @ids parameter.
            parameters[0] = current.CreateParameter("@ids", ((Array)(ids)));
            // The reader is returned open and nothing here closes it, so the caller must read and
            // dispose of it.
            return current.ExecuteReader("VC3Reporting.ReportSchemaTableParameter_GetRecords", parameters);
        }
        #endregion
        #region Identifier List
        /// <summary>
        /// This method is generated from the Identifier List method signature.
        /// </summary>
        [GeneratedAttribute()]
        public static IDataReader GetRecords(IdentifierList ids)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            // Uses the same procedure and parameter name as the array overload, so the two
            // overloads differ only in the form the id set takes.
            parameters[0] = current.CreateParameter("@ids", ids);
            return current.ExecuteReader("VC3Reporting.ReportSchemaTableParameter_GetRecords", parameters);
        }
        #endregion
        #endregion

        #region Delete Methods
        [GeneratedAttribute()]
        public static void DeleteRecord(System.Guid id)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            parameters[0] = current.CreateParameter("@id", DbType.Guid, ((object)(id)));
            current.ExecuteNonQuery("VC3Reporting.ReportSchemaTableParameter_DeleteRecord", parameters);
        }

        #endregion

        #region Parent Specific Methods
        /// <summary>
        /// Same shape as GetRecords, but calls the BySchemaTable procedure, so the given ids are
        /// matched by that procedure rather than the record-id one.
        /// </summary>
        [GeneratedAttribute()]
        public static IDataReader GetRecordsBySchemaTable(System.Guid[] ids)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            parameters[0] = current.CreateParameter("@ids", ((Array)(ids)));
            return current.ExecuteReader("VC3Reporting.ReportSchemaTableParameter_GetRecordsBySchemaTable", parameters);
        }

        [GeneratedAttribute()]
        public static IDataReader GetRecordsBySchemaTable(IdentifierList ids)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            parameters[0] = current.CreateParameter("@ids", ids);
            // As with GetRecords, the open reader is returned for the caller to read and dispose
            // of.
            return current.ExecuteReader("VC3Reporting.ReportSchemaTableParameter_GetRecordsBySchemaTable", parameters);
        }

        #endregion
    }
}

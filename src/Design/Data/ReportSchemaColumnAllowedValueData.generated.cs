#pragma warning disable

namespace OBSAVEL.Reporting.Design.Data
{
    
    
    /// <summary>
    /// This class exposes the underlying database logic for the ReportSchemaColumnAllowedValue business object.
    /// </summary>
    [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
    public class ReportSchemaColumnAllowedValueData : global::OBSAVEL.Data.DataLayerBase
    {
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        private ReportSchemaColumnAllowedValueData()
        {
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static global::OBSAVEL.ComponentModel.ITransactionProvider Transaction
        {
            get
            {
                // Every static method goes through the one shared private instance, current, so
                // they all use the same connection and transaction settings.
                return global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.TransactionProvider;
            }
        }
        
        /// <summary>
        /// Runs the VC3Reporting.ReportSchemaColumnAllowedValue_DeleteRecord method on the database server.
        /// </summary>
        /// <param name="id">Maps to the id parameter.</param>
        /// <remarks>
        /// This method was generated to call a stored procedure named &apos;VC3Reporting.ReportSchemaColumnAllowedValue_DeleteRecord&apos;.
        /// </remarks>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static void DeleteRecord(global::System.Guid id)
        {
            // Deletes go by id only, and no result is read back.
            global::System.Data.IDbDataParameter[] @params = new global::System.Data.IDbDataParameter[] {
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@id", global::System.Data.DbType.Guid, id)};
            global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.ExecuteNonQuery("VC3Reporting.ReportSchemaColumnAllowedValue_DeleteRecord", @params);
        }
        
        /// <summary>
        /// Runs the VC3Reporting.ReportSchemaColumnAllowedValue_GetAllRecords method on the database server.
        /// </summary>
        /// <returns>Maps to the identically named result set.</returns>
        /// <remarks>
        /// This method was generated to call a stored procedure named &apos;VC3Reporting.ReportSchemaColumnAllowedValue_GetAllRecords&apos;.
        /// </remarks>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static global::System.Data.IDataReader GetAllRecords()
        {
            // An empty parameter array is passed rather than null, since the procedure takes no
            // arguments.
            global::System.Data.IDbDataParameter[] @params = new global::System.Data.IDbDataParameter[0];
            return global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.ExecuteReader("VC3Reporting.ReportSchemaColumnAllowedValue_GetAllRecords", @params);
        }
        
        /// <summary>
        /// Runs the VC3Reporting.ReportSchemaColumnAllowedValue_GetRecords method on the database server.
        /// </summary>
        /// <param name="ids">Maps to the ids parameter.</param>
        /// <returns>Maps to the identically named result set.</returns>
        /// <remarks>
        /// This method was generated to call a stored procedure named &apos;VC3Reporting.ReportSchemaColumnAllowedValue_GetRecords&apos;.
        /// </remarks>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static global::System.Data.IDataReader GetRecords(global::OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
        {
            global::System.Data.IDbDataParameter[] @params = new global::System.Data.IDbDataParameter[] {
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@ids", ids)};
            return global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.ExecuteReader("VC3Reporting.ReportSchemaColumnAllowedValue_GetRecords", @params);
        }
        
        /// <summary>
        /// Runs the VC3Reporting.ReportSchemaColumnAllowedValue_GetRecords method on the database server.
        /// </summary>
        /// <param name="ids">Maps to the ids parameter.</param>
        /// <returns>Maps to the identically named result set.</returns>
        /// <remarks>
        /// This method was generated to call a stored procedure named &apos;VC3Reporting.ReportSchemaColumnAllowedValue_GetRecords&apos;.
        /// </remarks>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static global::System.Data.IDataReader GetRecords(global::System.Guid[] ids)
        {
            global::System.Data.IDbDataParameter[] @params = new global::System.Data.IDbDataParameter[] {
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@ids", ((global::System.Array)(ids)))};
            return global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.ExecuteReader("VC3Reporting.ReportSchemaColumnAllowedValue_GetRecords", @params);
        }
        
        /// <summary>
        /// Runs the VC3Reporting.ReportSchemaColumnAllowedValue_GetRecordsBySchemaColumn method on the database server.
        /// </summary>
        /// <param name="ids">Maps to the ids parameter.</param>
        /// <returns>Maps to the identically named result set.</returns>
        /// <remarks>
        /// This method was generated to call a stored procedure named &apos;VC3Reporting.ReportSchemaColumnAllowedValue_GetRecordsBySchemaColumn&apos;.
        /// </remarks>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static global::System.Data.IDataReader GetRecordsBySchemaColumn(global::System.Guid[] ids)
        {
            global::System.Data.IDbDataParameter[] @params = new global::System.Data.IDbDataParameter[] {
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@ids", ((global::System.Array)(ids)))};
            return global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.ExecuteReader("VC3Reporting.ReportSchemaColumnAllowedValue_GetRecordsBySchemaColumn", @params);
        }
        
        /// <summary>
        /// Runs the VC3Reporting.ReportSchemaColumnAllowedValue_GetRecordsBySchemaColumn method on the database server.
        /// </summary>
        /// <param name="ids">Maps to the ids parameter.</param>
        /// <returns>Maps to the identically named result set.</returns>
        /// <remarks>
        /// This method was generated to call a stored procedure named &apos;VC3Reporting.ReportSchemaColumnAllowedValue_GetRecordsBySchemaColumn&apos;.
        /// </remarks>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static global::System.Data.IDataReader GetRecordsBySchemaColumn(global::OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
        {
            global::System.Data.IDbDataParameter[] @params = new global::System.Data.IDbDataParameter[] {
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@ids", ids)};
            return global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.ExecuteReader("VC3Reporting.ReportSchemaColumnAllowedValue_GetRecordsBySchemaColumn", @params);
        }
        
        /// <summary>
        /// Runs the VC3Reporting.ReportSchemaColumnAllowedValue_InsertRecord method on the database server.
        /// </summary>
        /// <param name="schemaColumn">Maps to the schemaColumn parameter.</param>
        /// <param name="name">Maps to the name parameter.</param>
        /// <param name="value">Maps to the value parameter.</param>
        /// <param name="isDynamic">Maps to the isDynamic parameter.</param>
        /// <returns>Maps to the id result set.</returns>
        /// <remarks>
        /// This method was generated to call a stored procedure named &apos;VC3Reporting.ReportSchemaColumnAllowedValue_InsertRecord&apos;.
        /// </remarks>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static global::System.Guid InsertRecord(global::System.Guid schemaColumn, string name, string value, bool isDynamic)
        {
            // name and value are sent as AnsiString with size 100, so the stored text must fit
            // that size and be representable as ANSI.
            global::System.Data.IDbDataParameter[] @params = new global::System.Data.IDbDataParameter[] {
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@schemaColumn", global::System.Data.DbType.Guid, schemaColumn),
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@name", global::System.Data.DbType.AnsiString, 100, name),
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@value", global::System.Data.DbType.AnsiString, 100, value),
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@isDynamic", global::System.Data.DbType.Boolean, isDynamic)};
            // The procedure must return the new id as its scalar result. A NULL or non-Guid result
            // makes this cast throw.
            return ((global::System.Guid)(global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.ExecuteScalar("VC3Reporting.ReportSchemaColumnAllowedValue_InsertRecord", @params)));
        }
        
        /// <summary>
        /// Runs the VC3Reporting.ReportSchemaColumnAllowedValue_UpdateRecord method on the database server.
        /// </summary>
        /// <param name="id">Maps to the id parameter.</param>
        /// <param name="schemaColumn">Maps to the schemaColumn parameter.</param>
        /// <param name="name">Maps to the name parameter.</param>
        /// <param name="value">Maps to the value parameter.</param>
        /// <param name="isDynamic">Maps to the isDynamic parameter.</param>
        /// <remarks>
        /// This method was generated to call a stored procedure named &apos;VC3Reporting.ReportSchemaColumnAllowedValue_UpdateRecord&apos;.
        /// </remarks>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static void UpdateRecord(global::System.Guid id, global::System.Guid schemaColumn, string name, string value, bool isDynamic)
        {
            // The parameters match InsertRecord plus @id and use the same size-100 AnsiString
            // limits.
            global::System.Data.IDbDataParameter[] @params = new global::System.Data.IDbDataParameter[] {
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@id", global::System.Data.DbType.Guid, id),
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@schemaColumn", global::System.Data.DbType.Guid, schemaColumn),
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@name", global::System.Data.DbType.AnsiString, 100, name),
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@value", global::System.Data.DbType.AnsiString, 100, value),
                    global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.CreateParameter("@isDynamic", global::System.Data.DbType.Boolean, isDynamic)};
            global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.current.ExecuteNonQuery("VC3Reporting.ReportSchemaColumnAllowedValue_UpdateRecord", @params);
        }
        
        /// <summary>
        /// The constructor is private, so this is the only instance the static methods use.
        /// </summary>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        private static global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData current = new global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData();
    }
}
#pragma warning restore

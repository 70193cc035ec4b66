/*
 * Wraps the stored procedures for order-column rows: insert, update and delete one row by id, and
 * read rows by ids or by report. Each method fills a parameter array whose names match the
 * procedure's arguments and runs it through the shared private instance in `current`. The
 * Transaction property exposes that same instance's provider. Write methods return nothing, and
 * read methods return an open reader that the caller must consume and close.
 */
namespace OBSAVEL.Reporting.Design.Data {
    using System;
    using OBSAVEL.ComponentModel;
    using OBSAVEL.Data;

    
    [GeneratedAttribute]
    public class ReportOrderColumnData : DataLayerBase {
        
        [GeneratedAttribute]
        private ReportOrderColumnData() {
        }

        /// <summary>
        /// Returns the provider of the shared `current` instance, so every caller gets the same
        /// one.
        /// </summary>
        [GeneratedAttribute(KeepComments=true)]
        public static ITransactionProvider Transaction {
            get {
                return current.TransactionProvider;
            }
        }

        [GeneratedAttribute]
        public static void UpdateRecord(
            bool isAscending, 
            Guid id
        ) {
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[2];
            dbParameters[0] = current.CreateParameter(
                 "@isAscending",
                System.Data.DbType.Boolean,
                isAscending
            );
            dbParameters[1] = current.CreateParameter(
                 "@id",
                System.Data.DbType.Guid,
                id
            );

            current.ExecuteNonQuery(
                "VC3Reporting.ReportOrderColumn_UpdateRecord", 
                dbParameters
            );
        }

        /// <summary>
        /// Takes the same two values as UpdateRecord, and the row is written with the caller's
        /// `id`. The id is therefore chosen before the insert, not returned by it.
        /// </summary>
        [GeneratedAttribute]
        public static void InsertRecord(
            bool isAscending, 
            Guid id
        ) {
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[2];
            dbParameters[0] = current.CreateParameter(
                 "@isAscending",
                System.Data.DbType.Boolean,
                isAscending
            );
            dbParameters[1] = current.CreateParameter(
                 "@id",
                System.Data.DbType.Guid,
                id
            );

            current.ExecuteNonQuery(
                "VC3Reporting.ReportOrderColumn_InsertRecord", 
                dbParameters
            );
        }

        [GeneratedAttribute]
        public static System.Data.IDataReader GetRecords(
            Guid[] ids 
        ) {
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[1];
            dbParameters[0] = current.CreateParameter(
                 "@ids",
                ids
            );

            return current.ExecuteReader(
                "VC3Reporting.ReportOrderColumn_GetRecords", 
                dbParameters
            );
        }

        /// <summary>
        /// IdentifierList overload of GetRecords with the same procedure and parameter name.
        /// </summary>
        [GeneratedAttribute]
        public static System.Data.IDataReader GetRecords(
            OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids 
        ) {
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[1];
            dbParameters[0] = current.CreateParameter(
                 "@ids",
                ids
            );

            return current.ExecuteReader(
                "VC3Reporting.ReportOrderColumn_GetRecords", 
                dbParameters
            );
        }

        /// <summary>
        /// Deletes one row by id and returns nothing, so callers cannot tell from here whether a
        /// row existed.
        /// </summary>
        [GeneratedAttribute]
        public static void DeleteRecord(
            Guid id
        ) {
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[1];
            dbParameters[0] = current.CreateParameter(
                 "@id",
                System.Data.DbType.Guid,
                id
            );

            current.ExecuteNonQuery(
                "VC3Reporting.ReportOrderColumn_DeleteRecord", 
                dbParameters
            );
        }

        /// <summary>
        /// Passes the ids the same way as GetRecords but runs the by-report procedure instead.
        /// </summary>
        [GeneratedAttribute]
        public static System.Data.IDataReader GetRecordsByReport(
            Guid[] ids 
        ) {
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[1];
            dbParameters[0] = current.CreateParameter(
                 "@ids",
                ids
            );

            return current.ExecuteReader(
                "VC3Reporting.ReportOrderColumn_GetRecordsByReport", 
                dbParameters
            );
        }

        [GeneratedAttribute]
        public static System.Data.IDataReader GetRecordsByReport(
            OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids 
        ) {
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[1];
            dbParameters[0] = current.CreateParameter(
                 "@ids",
                ids
            );

            return current.ExecuteReader(
                "VC3Reporting.ReportOrderColumn_GetRecordsByReport", 
                dbParameters
            );
        }
        
        /// <summary>
        /// Created when the type is initialized; every static member delegates to it.
        /// </summary>
        private static ReportOrderColumnData current = 
            new ReportOrderColumnData();
    }
}

/*
 * Wraps the database commands for select-column rows. Each static method builds an array of
 * parameters through the one private instance, then passes it with a command name to that
 * instance's ExecuteNonQuery or ExecuteReader. The private constructor and the static field keep a
 * single instance for the whole type, and its transaction provider is exposed through Transaction.
 * Insert and update send a label and an id, delete sends only the id, and both readers take one
 * list of identifiers.
 */
namespace OBSAVEL.Reporting.Design.Data {
    using System;
    using OBSAVEL.ComponentModel;
    using OBSAVEL.Data;

    /// <summary>
    /// Data access for select columns: their label row beside the <see cref="ReportColumnData"/> one.
    /// </summary>
    public class ReportSelectColumnData : DataLayerBase {

        /// <summary>
        /// Private, so the static field at the end of the class holds the only instance.
        /// </summary>
        private ReportSelectColumnData() {
        }

        /// <summary>
        /// Returns the provider of the shared instance, the same object every command here runs
        /// through.
        /// </summary>
        public static ITransactionProvider Transaction {
            get {
                return current.TransactionProvider;
            }
        }

        public static void InsertRecord(
            string label, 
            Guid id
        ) {
            // The label goes as a non-Unicode string parameter with a size of 100, and the id as a
            // Guid with no size.
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[2];
            dbParameters[0] = current.CreateParameter(
                 "@label",
                System.Data.DbType.AnsiString,
                100,
                label
            );
            dbParameters[1] = current.CreateParameter(
                 "@id",
                System.Data.DbType.Guid,
                id
            );

            current.ExecuteNonQuery(
                "VC3Reporting.ReportSelectColumn_InsertRecord", 
                dbParameters
            );
        }

        /// <summary>
        /// Takes the same two parameters as InsertRecord; only the command name differs.
        /// </summary>
        public static void UpdateRecord(
            string label, 
            Guid id
        ) {
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[2];
            dbParameters[0] = current.CreateParameter(
                 "@label",
                System.Data.DbType.AnsiString,
                100,
                label
            );
            dbParameters[1] = current.CreateParameter(
                 "@id",
                System.Data.DbType.Guid,
                id
            );

            current.ExecuteNonQuery(
                "VC3Reporting.ReportSelectColumn_UpdateRecord", 
                dbParameters
            );
        }

        public static void DeleteRecord(
            Guid id
        ) {
            // Deleting needs only the id, so the array has one slot.
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[1];
            dbParameters[0] = current.CreateParameter(
                 "@id",
                System.Data.DbType.Guid,
                id
            );

            current.ExecuteNonQuery(
                "VC3Reporting.ReportSelectColumn_DeleteRecord", 
                dbParameters
            );
        }

        /// <summary>
        /// The whole identifier list is passed as one parameter, made by the CreateParameter
        /// overload that takes no DbType or size. The reader is handed back to the caller, who must
        /// close it.
        /// </summary>
        public static System.Data.IDataReader GetRecords(
            OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids 
        ) {
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[1];
            dbParameters[0] = current.CreateParameter(
                 "@ids",
                ids
            );

            return current.ExecuteReader(
                "VC3Reporting.ReportSelectColumn_GetRecords", 
                dbParameters
            );
        }

        /// <summary>
        /// Same shape as GetRecords; only the command name differs.
        /// </summary>
        public static System.Data.IDataReader GetRecordsByReport(
            OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids 
        ) {
            System.Data.IDbDataParameter[] dbParameters = new System.Data.IDbDataParameter[1];
            dbParameters[0] = current.CreateParameter(
                 "@ids",
                ids
            );

            return current.ExecuteReader(
                "VC3Reporting.ReportSelectColumn_GetRecordsByReport", 
                dbParameters
            );
        }

        /// <summary>
        /// Created when the type is first used; every static member above goes through it.
        /// </summary>
        private static ReportSelectColumnData current = 
            new ReportSelectColumnData();
    }
}

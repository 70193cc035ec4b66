namespace OBSAVEL.Reporting.Design.Data {
    using System;
    using OBSAVEL.ComponentModel;
    using OBSAVEL.Data;

    /// <summary>
    /// Data access for select columns; their rows are the <see cref="ReportColumnData"/> ones.
    /// </summary>
    public class ReportSelectColumnData : DataLayerBase {

        private ReportSelectColumnData() {
        }

        public static ITransactionProvider Transaction {
            get {
                return current.TransactionProvider;
            }
        }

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

        public static System.Data.IDataReader GetRecordsByReport(
            Guid[] ids 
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

        private static ReportSelectColumnData current = 
            new ReportSelectColumnData();
    }
}

/*
 * Runs the stored procedure that returns column-group column rows for reports, and hands back an
 * open data reader. All work goes through the single private instance in `current`. That instance
 * creates the parameters, executes the procedure and exposes the transaction provider.
 */
namespace OBSAVEL.Reporting.Design.Data {
    using System;
    using OBSAVEL.ComponentModel;
    using OBSAVEL.Data;

    
    [GeneratedAttribute]
    public class ReportColumnGroupColumnData : DataLayerBase {
        
        [GeneratedAttribute]
        private ReportColumnGroupColumnData() {
        }

        [GeneratedAttribute(KeepComments=true)]
        public static ITransactionProvider Transaction {
            get {
                return current.TransactionProvider;
            }
        }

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
                "VC3Reporting.ReportColumnGroupColumn_GetRecordsByReport", 
                dbParameters
            );
        }

        /// <summary>
        /// Uses the same procedure and parameter name as the array overload; only the argument type
        /// handed to CreateParameter differs.
        /// </summary>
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
                "VC3Reporting.ReportColumnGroupColumn_GetRecordsByReport", 
                dbParameters
            );
        }
        
        /// <summary>
        /// Created when the type is initialized; every static member delegates to it.
        /// </summary>
        private static ReportColumnGroupColumnData current = 
            new ReportColumnGroupColumnData();
    }
}

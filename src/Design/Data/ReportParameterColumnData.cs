/*
 * Read-only access to report parameter columns. The two GetRecordsByReport overloads send a set of
 * report keys, as a Guid array or an IdentifierList, in one @ids parameter through the shared
 * static instance. They return an open reader that the caller must dispose. Transaction exposes
 * that instance's provider.
 */
using System;
using static OBSAVEL.ComponentModel.TransactionalBase;
using OBSAVEL.Data;
using OBSAVEL.ComponentModel;
using System.Data;

namespace OBSAVEL.Reporting.Design.Data {
[OBSAVEL.ComponentModel.GeneratedAttribute]
public class ReportParameterColumnData : OBSAVEL.Data.DataLayerBase {

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    private ReportParameterColumnData() {
    }
    /// <summary>
    /// Single instance built at type initialization. The private constructor keeps callers from
    /// making another.
    /// </summary>
    private static ReportParameterColumnData current = new ReportParameterColumnData();

    [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
    public static OBSAVEL.ComponentModel.ITransactionProvider Transaction {
        get {
                return current.TransactionProvider;
        }
     }
    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecordsByReport(System.Guid[] ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportParameterColumn_GetRecordsByReport", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecordsByReport(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportParameterColumn_GetRecordsByReport", p);
    }
}
}

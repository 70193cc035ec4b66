/*
 * Wraps the stored procedures for filter values. Each static method packs its arguments into an
 * exactly sized parameter array and hands the procedure name and array to one shared instance. It
 * then returns nothing, the new key, or an open reader. Callers cannot construct the class, so
 * every call goes through that instance. Its Transaction property exposes the instance's provider,
 * which lets the list classes use the same provider. Readers from the GetRecords methods stay open
 * and the caller must dispose them.
 */
using System;
using static OBSAVEL.ComponentModel.TransactionalBase;
using OBSAVEL.Data;
using OBSAVEL.ComponentModel;
using System.Data;

namespace OBSAVEL.Reporting.Design.Data {
[OBSAVEL.ComponentModel.GeneratedAttribute]
public class ReportFilterValueData : OBSAVEL.Data.DataLayerBase {

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    private ReportFilterValueData() {
    }
    /// <summary>
    /// Created once when the type initializes and shared by every static method and by Transaction,
    /// so all calls go through one data layer instance and its transaction provider.
    /// </summary>
    private static ReportFilterValueData current = new ReportFilterValueData();

    [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
    public static OBSAVEL.ComponentModel.ITransactionProvider Transaction {
        get {
                return current.TransactionProvider;
        }
     }
    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void UpdateRecord(System.Guid id, string valueExpression, System.Guid filterColumn, bool isDynamic ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[4];
        p[0] = current.CreateParameter("@id", System.Data.DbType.Guid, id);
        p[1] = current.CreateParameter("@valueExpression", System.Data.DbType.AnsiString, 100, valueExpression);
        p[2] = current.CreateParameter("@filterColumn", System.Data.DbType.Guid, filterColumn);
        p[3] = current.CreateParameter("@isDynamic", System.Data.DbType.Boolean, isDynamic);
        
        current.ExecuteNonQuery("VC3Reporting.ReportFilterValue_UpdateRecord", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Guid InsertRecord(string valueExpression, System.Guid filterColumn, bool isDynamic ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[3];
        p[0] = current.CreateParameter("@valueExpression", System.Data.DbType.AnsiString, 100, valueExpression);
        p[1] = current.CreateParameter("@filterColumn", System.Data.DbType.Guid, filterColumn);
        p[2] = current.CreateParameter("@isDynamic", System.Data.DbType.Boolean, isDynamic);
        
        // The database produces the key and it is read back as a scalar. The unboxing cast throws
        // InvalidCastException on DBNull and NullReferenceException on null, so an insert that
        // returns no Guid fails here.
        return (System.Guid)current.ExecuteScalar("VC3Reporting.ReportFilterValue_InsertRecord", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecords(System.Guid[] ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportFilterValue_GetRecords", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecords(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportFilterValue_GetRecords", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void DeleteRecord(System.Guid id ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@id", System.Data.DbType.Guid, id);
        
        current.ExecuteNonQuery("VC3Reporting.ReportFilterValue_DeleteRecord", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecordsByFilterColumn(System.Guid[] ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportFilterValue_GetRecordsByFilterColumn", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecordsByFilterColumn(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportFilterValue_GetRecordsByFilterColumn", p);
    }
}
}

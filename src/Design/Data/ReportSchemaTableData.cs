/*
 * Persists schema tables, each a name plus a table expression and an identity expression, keyed by
 * a Guid that the insert procedure returns. Update and insert send the same three fields with the
 * same widths, and update adds the key. Delete needs only the key. All calls go through the shared
 * static instance, and readers from GetRecords are left open for the caller to dispose.
 */
using System;
using static OBSAVEL.ComponentModel.TransactionalBase;
using OBSAVEL.Data;
using OBSAVEL.ComponentModel;
using System.Data;

namespace OBSAVEL.Reporting.Design.Data {
[OBSAVEL.ComponentModel.GeneratedAttribute]
public class ReportSchemaTableData : OBSAVEL.Data.DataLayerBase {

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    private ReportSchemaTableData() {
    }
    /// <summary>
    /// One instance for the type's lifetime, giving every method the same transaction provider.
    /// </summary>
    private static ReportSchemaTableData current = new ReportSchemaTableData();

    [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
    public static OBSAVEL.ComponentModel.ITransactionProvider Transaction {
        get {
                return current.TransactionProvider;
        }
     }
    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void UpdateRecord(System.Guid id, string name, string tableExpression, string identityExpression ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[4];
        p[0] = current.CreateParameter("@id", System.Data.DbType.Guid, id);
        p[1] = current.CreateParameter("@name", System.Data.DbType.AnsiString, 50, name);
        p[2] = current.CreateParameter("@tableExpression", System.Data.DbType.AnsiString, 500, tableExpression);
        p[3] = current.CreateParameter("@identityExpression", System.Data.DbType.AnsiString, 50, identityExpression);
        
        current.ExecuteNonQuery("VC3Reporting.ReportSchemaTable_UpdateRecord", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Guid InsertRecord(string name, string tableExpression, string identityExpression ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[3];
        p[0] = current.CreateParameter("@name", System.Data.DbType.AnsiString, 50, name);
        p[1] = current.CreateParameter("@tableExpression", System.Data.DbType.AnsiString, 500, tableExpression);
        p[2] = current.CreateParameter("@identityExpression", System.Data.DbType.AnsiString, 50, identityExpression);
        
        // The new key comes back as a single scalar. The unboxing cast throws InvalidCastException
        // on DBNull and NullReferenceException on null.
        return (System.Guid)current.ExecuteScalar("VC3Reporting.ReportSchemaTable_InsertRecord", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecords(System.Guid[] ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportSchemaTable_GetRecords", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecords(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportSchemaTable_GetRecords", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void DeleteRecord(System.Guid id ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@id", System.Data.DbType.Guid, id);
        
        current.ExecuteNonQuery("VC3Reporting.ReportSchemaTable_DeleteRecord", p);
    }
}
}

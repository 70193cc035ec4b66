/*
 * Persists report type tables: rows that tie a schema table and a report type together with join
 * settings, a sequence and column options. Update sends all eleven fields including the key.
 * Insert sends the other ten and gets the Guid key back. Delete and the readers take keys only.
 * GetRecordsByJoinTable selects rows by the joinTable they reference rather than by their own key.
 * Every call passes through the shared static instance.
 */
using System;
using static OBSAVEL.ComponentModel.TransactionalBase;
using OBSAVEL.Data;
using OBSAVEL.ComponentModel;
using System.Data;

namespace OBSAVEL.Reporting.Design.Data {
[OBSAVEL.ComponentModel.GeneratedAttribute]
public class ReportTypeTableData : OBSAVEL.Data.DataLayerBase {

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    private ReportTypeTableData() {
    }
    /// <summary>
    /// Built once at type initialization and shared by all static methods and by Transaction.
    /// </summary>
    private static ReportTypeTableData current = new ReportTypeTableData();

    [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
    public static OBSAVEL.ComponentModel.ITransactionProvider Transaction {
        get {
                return current.TransactionProvider;
        }
     }
    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void UpdateRecord(System.Guid id, string name, int sequence, string joinExpression, string columnPrefix, char joinMultiplicity, System.Guid schemaTable, char reportType, System.Guid joinTable, bool mergeColumnsIntoJoinTable, bool allowColumnOverride ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[11];
        p[0] = current.CreateParameter("@id", System.Data.DbType.Guid, id);
        p[1] = current.CreateParameter("@name", System.Data.DbType.AnsiString, 50, name);
        // sequence is sent as a plain Int32, and no range is enforced here.
        p[2] = current.CreateParameter("@sequence", System.Data.DbType.Int32, sequence);
        p[3] = current.CreateParameter("@joinExpression", System.Data.DbType.AnsiString, 200, joinExpression);
        p[4] = current.CreateParameter("@columnPrefix", System.Data.DbType.AnsiString, 50, columnPrefix);
        p[5] = current.CreateParameter("@joinMultiplicity", System.Data.DbType.AnsiStringFixedLength, 1, joinMultiplicity);
        p[6] = current.CreateParameter("@schemaTable", System.Data.DbType.Guid, schemaTable);
        p[7] = current.CreateParameter("@reportType", System.Data.DbType.AnsiStringFixedLength, 1, reportType);
        // joinTable is the Guid that GetRecordsByJoinTable later filters on.
        p[8] = current.CreateParameter("@joinTable", System.Data.DbType.Guid, joinTable);
        p[9] = current.CreateParameter("@mergeColumnsIntoJoinTable", System.Data.DbType.Boolean, mergeColumnsIntoJoinTable);
        p[10] = current.CreateParameter("@allowColumnOverride", System.Data.DbType.Boolean, allowColumnOverride);
        
        current.ExecuteNonQuery("VC3REPORTING.ReportTypeTable_UpdateRecord", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Guid InsertRecord(string name, int sequence, string joinExpression, string columnPrefix, char joinMultiplicity, System.Guid schemaTable, char reportType, System.Guid joinTable, bool mergeColumnsIntoJoinTable, bool allowColumnOverride ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[10];
        p[0] = current.CreateParameter("@name", System.Data.DbType.AnsiString, 50, name);
        p[1] = current.CreateParameter("@sequence", System.Data.DbType.Int32, sequence);
        p[2] = current.CreateParameter("@joinExpression", System.Data.DbType.AnsiString, 200, joinExpression);
        p[3] = current.CreateParameter("@columnPrefix", System.Data.DbType.AnsiString, 50, columnPrefix);
        p[4] = current.CreateParameter("@joinMultiplicity", System.Data.DbType.AnsiStringFixedLength, 1, joinMultiplicity);
        p[5] = current.CreateParameter("@schemaTable", System.Data.DbType.Guid, schemaTable);
        p[6] = current.CreateParameter("@reportType", System.Data.DbType.AnsiStringFixedLength, 1, reportType);
        p[7] = current.CreateParameter("@joinTable", System.Data.DbType.Guid, joinTable);
        p[8] = current.CreateParameter("@mergeColumnsIntoJoinTable", System.Data.DbType.Boolean, mergeColumnsIntoJoinTable);
        p[9] = current.CreateParameter("@allowColumnOverride", System.Data.DbType.Boolean, allowColumnOverride);
        
        // The scalar must be a boxed Guid. The unboxing cast throws on DBNull or null, so a
        // procedure that returns nothing fails here rather than yielding an empty key.
        return (System.Guid)current.ExecuteScalar("VC3REPORTING.ReportTypeTable_InsertRecord", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecords(System.Guid[] ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportTypeTable_GetRecords", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecords(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportTypeTable_GetRecords", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void DeleteRecord(System.Guid id ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@id", System.Data.DbType.Guid, id);
        
        current.ExecuteNonQuery("VC3Reporting.ReportTypeTable_DeleteRecord", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecordsByJoinTable(System.Guid[] ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportTypeTable_GetRecordsByJoinTable", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecordsByJoinTable(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportTypeTable_GetRecordsByJoinTable", p);
    }
}
}

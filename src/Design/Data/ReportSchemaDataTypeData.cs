/*
 * Stores report schema data types, whose key is a single caller-chosen character, and maintains
 * their association rows keyed by Guid. Update and insert send the full nine-field record. The
 * association methods add or remove a batch of links for one Guid in a single call. Each
 * Identifier or IdentifierList overload converts its arguments and then calls the same procedure
 * as its array twin. Every call routes through the shared static instance, and any reader returned
 * stays open for the caller to dispose.
 */
using System;
using static OBSAVEL.ComponentModel.TransactionalBase;
using OBSAVEL.Data;
using OBSAVEL.ComponentModel;
using System.Data;

namespace OBSAVEL.Reporting.Design.Data {
[OBSAVEL.ComponentModel.GeneratedAttribute]
public class ReportSchemaDataTypeData : OBSAVEL.Data.DataLayerBase {

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    private ReportSchemaDataTypeData() {
    }
    /// <summary>
    /// Eager singleton. All static methods and the Transaction property read from this one
    /// instance.
    /// </summary>
    private static ReportSchemaDataTypeData current = new ReportSchemaDataTypeData();

    [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
    public static OBSAVEL.ComponentModel.ITransactionProvider Transaction {
        get {
                return current.TransactionProvider;
        }
     }
    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void UpdateRecord(char id, string name, string valueEditor, string optionEditor, string typeName, string format, string sqlExpression, decimal defaultColumnWidth, string controlName ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[9];
        p[0] = current.CreateParameter("@id", System.Data.DbType.AnsiStringFixedLength, 1, id);
        p[1] = current.CreateParameter("@name", System.Data.DbType.AnsiString, 20, name);
        p[2] = current.CreateParameter("@valueEditor", System.Data.DbType.AnsiString, 200, valueEditor);
        p[3] = current.CreateParameter("@optionEditor", System.Data.DbType.AnsiString, 200, optionEditor);
        p[4] = current.CreateParameter("@typeName", System.Data.DbType.AnsiString, 50, typeName);
        p[5] = current.CreateParameter("@format", System.Data.DbType.AnsiString, 20, format);
        p[6] = current.CreateParameter("@sqlExpression", System.Data.DbType.AnsiString, 50, sqlExpression);
        p[7] = current.CreateParameter("@defaultColumnWidth", System.Data.DbType.Decimal, defaultColumnWidth);
        p[8] = current.CreateParameter("@controlName", System.Data.DbType.AnsiString, 50, controlName);
        
        current.ExecuteNonQuery("VC3Reporting.ReportSchemaDataType_UpdateRecord", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static char InsertRecord(char id, string name, string valueEditor, string optionEditor, string typeName, string format, string sqlExpression, decimal defaultColumnWidth, string controlName ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[9];
        p[0] = current.CreateParameter("@id", System.Data.DbType.AnsiStringFixedLength, 1, id);
        p[1] = current.CreateParameter("@name", System.Data.DbType.AnsiString, 20, name);
        p[2] = current.CreateParameter("@valueEditor", System.Data.DbType.AnsiString, 200, valueEditor);
        p[3] = current.CreateParameter("@optionEditor", System.Data.DbType.AnsiString, 200, optionEditor);
        p[4] = current.CreateParameter("@typeName", System.Data.DbType.AnsiString, 50, typeName);
        p[5] = current.CreateParameter("@format", System.Data.DbType.AnsiString, 20, format);
        p[6] = current.CreateParameter("@sqlExpression", System.Data.DbType.AnsiString, 50, sqlExpression);
        p[7] = current.CreateParameter("@defaultColumnWidth", System.Data.DbType.Decimal, defaultColumnWidth);
        p[8] = current.CreateParameter("@controlName", System.Data.DbType.AnsiString, 50, controlName);
        
        return Convert.ToChar(current.ExecuteScalar("VC3Reporting.ReportSchemaDataType_InsertRecord", p));
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecords(string[] ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportSchemaDataType_GetRecords", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecords(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportSchemaDataType_GetRecords", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void DeleteRecord(char id ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@id", System.Data.DbType.AnsiStringFixedLength, 1, id);
        
        current.ExecuteNonQuery("VC3Reporting.ReportSchemaDataType_DeleteRecord", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecordsForReportSchemaDataTypeOperatorAssociation(System.Guid[] ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportSchemaDataType_GetRecordsForReportSchemaDataTypeOperatorAssociation", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static System.Data.IDataReader GetRecordsForReportSchemaDataTypeOperatorAssociation(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[1];
        p[0] = current.CreateParameter("@ids", ids);
        
        return current.ExecuteReader("VC3Reporting.ReportSchemaDataType_GetRecordsForReportSchemaDataTypeOperatorAssociation", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void InsertRecordsForReportSchemaDataTypeOperatorAssociation(System.Guid id, string[] ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[2];
        p[0] = current.CreateParameter("@id", System.Data.DbType.Guid, id);
        p[1] = current.CreateParameter("@ids", ids);
        
        current.ExecuteNonQuery("VC3Reporting.ReportSchemaDataType_InsertRecordsForReportSchemaDataTypeOperatorAssociation", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void InsertRecordsForReportSchemaDataTypeOperatorAssociation(OBSAVEL.ComponentModel.BusinessObject.Identifier id, OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[2];
        // Only the first entry of id.Values is sent, so this overload fits a single-part key. An
        // Identifier with an empty Values fails at the [0] lookup.
        p[0] = current.CreateParameter("@id", System.Data.DbType.Guid, id.Values[0]);
        p[1] = current.CreateParameter("@ids", ids);
        
        current.ExecuteNonQuery("VC3Reporting.ReportSchemaDataType_InsertRecordsForReportSchemaDataTypeOperatorAssociation", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void DeleteRecordsForReportSchemaDataTypeOperatorAssociation(System.Guid schemaOperator, string[] ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[2];
        p[0] = current.CreateParameter("@schemaOperator", System.Data.DbType.Guid, schemaOperator);
        p[1] = current.CreateParameter("@ids", ids);
        
        current.ExecuteNonQuery("VC3Reporting.ReportSchemaDataType_DeleteRecordsForReportSchemaDataTypeOperatorAssociation", p);
    }

    [OBSAVEL.ComponentModel.GeneratedAttribute]
    public static void DeleteRecordsForReportSchemaDataTypeOperatorAssociation(OBSAVEL.ComponentModel.BusinessObject.Identifier id, OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids ) {        
        System.Data.IDbDataParameter[] p = new System.Data.IDbDataParameter[2];
        // The Identifier's first value is bound under @schemaOperator, the same name the Guid
        // overload uses, so both overloads reach the procedure identically.
        p[0] = current.CreateParameter("@schemaOperator", System.Data.DbType.Guid, id.Values[0]);
        p[1] = current.CreateParameter("@ids", ids);
        
        current.ExecuteNonQuery("VC3Reporting.ReportSchemaDataType_DeleteRecordsForReportSchemaDataTypeOperatorAssociation", p);
    }
}
}

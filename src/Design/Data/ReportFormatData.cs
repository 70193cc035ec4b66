/*
 * Exposes report-format storage as static methods, each building an array of database parameters
 * and passing it, with a stored procedure name, to one private shared instance of the data-layer
 * base class. Insert, update and delete work on a single record's fields. The lookups return data
 * readers for a list of identifiers. A second group reads, adds and removes links between one
 * report type and a list of ids. ReportFormat calls the record methods from its load and save
 * hooks and takes its transaction provider from here.
 */
namespace OBSAVEL.Reporting.Design.Data
{
    using System.Data;
    using OBSAVEL;
    using OBSAVEL.ComponentModel;
    using OBSAVEL.Data;
    using OBSAVEL.ComponentModel.Aop;
    
    [Generated]
    public class ReportFormatData : DataLayerBase
    {
        /// <summary>
        /// Reads the provider from the shared instance, so the business object and every static
        /// call here share one transaction source.
        /// </summary>
        [Generated(KeepComments=true)]
        public static ITransactionProvider Transaction
        {
            get { return current.TransactionProvider; }
        }
        /// <summary>
        /// Private, so the static field below is the only instance and every static method routes
        /// through it.
        /// </summary>
        [Generated]
        private ReportFormatData ()
        {
        }
        [Generated]
        private static ReportFormatData current = new ReportFormatData();
        [Generated]
        public static void UpdateRecord (char id, string name, string builder, string template, string datasource)
        {
            // Parameter sizes match the Length attributes on ReportFormat: 1 fixed character for
            // the id, 30 for name and 200 each for builder, template and datasource.
            IDbDataParameter[] p = new IDbDataParameter[5];
            p[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
            p[1] = current.CreateParameter("@name", DbType.AnsiString, 30, name);
            p[2] = current.CreateParameter("@builder", DbType.AnsiString, 200, builder);
            p[3] = current.CreateParameter("@template", DbType.AnsiString, 200, template);
            p[4] = current.CreateParameter("@datasource", DbType.AnsiString, 200, datasource);
            current.ExecuteNonQuery("VC3Reporting.ReportFormat_UpdateRecord", p);
        }
        [Generated]
        public static char InsertRecord (char id, string name, string builder, string template, string datasource)
        {
            IDbDataParameter[] p = new IDbDataParameter[5];
            p[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
            p[1] = current.CreateParameter("@name", DbType.AnsiString, 30, name);
            p[2] = current.CreateParameter("@builder", DbType.AnsiString, 200, builder);
            p[3] = current.CreateParameter("@template", DbType.AnsiString, 200, template);
            p[4] = current.CreateParameter("@datasource", DbType.AnsiString, 200, datasource);
            // The procedure's scalar result becomes the record's id and must convert to one
            // character, so a returned "A" yields 'A'.
            return System.Convert.ToChar(current.ExecuteScalar("VC3Reporting.ReportFormat_InsertRecord", p));
        }
        [Generated]
        public static IDataReader GetRecords (string[] ids)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];
            // The whole array goes into one parameter rather than one parameter per id; the reader
            // is returned as is, so disposing it is left to the caller.
            p[0] = current.CreateParameter("@ids", ids);
            return current.ExecuteReader("VC3Reporting.ReportFormat_GetRecords", p);
        }
        [Generated]
        public static IDataReader GetRecords (OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];
            // Same procedure as the string-array overload; only the form of the id list differs.
            p[0] = current.CreateParameter("@ids", ids);
            return current.ExecuteReader("VC3Reporting.ReportFormat_GetRecords", p);
        }
        [Generated]
        public static void DeleteRecord (char id)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];
            p[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
            current.ExecuteNonQuery("VC3Reporting.ReportFormat_DeleteRecord", p);
        }
        [Generated]
        public static IDataReader GetRecordsForReportTypeFormatAssociation (string[] ids)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];
            p[0] = current.CreateParameter("@ids", ids);
            // Uses the association procedure rather than the plain record lookup, and again leaves
            // disposing the reader to the caller.
            return current.ExecuteReader("VC3Reporting.ReportFormat_GetRecordsForReportTypeFormatAssociation", p);
        }
        [Generated]
        public static IDataReader GetRecordsForReportTypeFormatAssociation (OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];
            p[0] = current.CreateParameter("@ids", ids);
            return current.ExecuteReader("VC3Reporting.ReportFormat_GetRecordsForReportTypeFormatAssociation", p);
        }
        [Generated]
        public static void InsertRecordsForReportTypeFormatAssociation (char id, string[] ids)
        {
            IDbDataParameter[] p = new IDbDataParameter[2];
            // The single key goes in as @reportType and the list is passed whole as @ids, so one
            // call covers every id in the list.
            p[0] = current.CreateParameter("@reportType", DbType.AnsiStringFixedLength, 1, id);
            p[1] = current.CreateParameter("@ids", ids);
            current.ExecuteNonQuery("VC3Reporting.ReportFormat_InsertRecordsForReportTypeFormatAssociation", p);
        }
        [Generated]
        public static void InsertRecordsForReportTypeFormatAssociation (OBSAVEL.ComponentModel.BusinessObject.Identifier id, OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
        {
            IDbDataParameter[] p = new IDbDataParameter[2];
            // Only the first value of the identifier is sent; an identifier whose Values are { 'R'
            // } links the list to report type 'R', and any further values are ignored.
            p[0] = current.CreateParameter("@reportType", DbType.AnsiStringFixedLength, 1, id.Values[0]);
            p[1] = current.CreateParameter("@ids", ids);
            current.ExecuteNonQuery("VC3Reporting.ReportFormat_InsertRecordsForReportTypeFormatAssociation", p);
        }
        [Generated]
        public static void DeleteRecordsForReportTypeFormatAssociation (char reportType, string[] ids)
        {
            IDbDataParameter[] p = new IDbDataParameter[2];
            // Mirrors the insert overload with the same two parameters, removing the links for the
            // listed ids under this report type.
            p[0] = current.CreateParameter("@reportType", DbType.AnsiStringFixedLength, 1, reportType);
            p[1] = current.CreateParameter("@ids", ids);
            current.ExecuteNonQuery("VC3Reporting.ReportFormat_DeleteRecordsForReportTypeFormatAssociation", p);
        }
        [Generated]
        public static void DeleteRecordsForReportTypeFormatAssociation (OBSAVEL.ComponentModel.BusinessObject.Identifier id, OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
        {
            IDbDataParameter[] p = new IDbDataParameter[2];
            // As in the insert overload, only id.Values[0] is used as the report type key.
            p[0] = current.CreateParameter("@reportType", DbType.AnsiStringFixedLength, 1, id.Values[0]);
            p[1] = current.CreateParameter("@ids", ids);
            current.ExecuteNonQuery("VC3Reporting.ReportFormat_DeleteRecordsForReportTypeFormatAssociation", p);
        }
    }
}

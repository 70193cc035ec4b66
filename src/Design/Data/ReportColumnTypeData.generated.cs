namespace OBSAVEL.Reporting.Design.Data
{
    using System.Data;
    using System.Data.SqlClient;
    using OBSAVEL.Data;
    using OBSAVEL.ComponentModel;
    
    
    /// <summary>
    /// This class is a stored procedure wrapper for operations on the data
    /// object ReportColumnType.
    /// </summary>
    [Generated()]
    public class ReportColumnTypeData : DataLayerBase
    {
        #region Fields
        /// <summary>
        /// This is the single shared instance behind every static method here. The private
        /// constructor keeps it the only one, and it is created when the type is first used.
        /// </summary>
        private static ReportColumnTypeData current = new ReportColumnTypeData();
        #endregion // Fields
        #region Constructors
        /// <summary>
        /// Private so that all callers go through the static methods and the shared instance.
        /// </summary>
        [Generated()]
        private ReportColumnTypeData() : 
                base()
        {
        }
        
        #endregion // Constructors
        #region Properties
        /// <summary>
        /// Gets the transaction provider for this data access class.
        /// </summary>
        /// <value>The transaction provider for this data access class.</value>
        [Generated(KeepComments=true)]
        public static OBSAVEL.ComponentModel.ITransactionProvider Transaction
        {
            get
            {
                // All stored procedure calls in this class run under this provider. Callers that
                // want to join the same transaction must read it from here.
                return current.TransactionProvider;
            }
        }
        #endregion // Properties
        #region Methods
        #region Stored procedures
        /// <summary>
        /// Calls the stored procedure <code>ReportColumnType_UpdateRecord</code>.
        /// It updates an existing record in the underlying data table.
        /// </summary>
        /// <param name="id">The value for the parameter <paramref name="id" />, of data type <code>char(1)</code>.</param>
        /// <param name="name">The value for the parameter <paramref name="name" />, of data type <code>varchar(50)</code>.</param>
        /// <remarks>
        /// Database access methods in the <code>OBSAVEL.ComponentModel.BusinessObject</code>
        /// class and subrates call this method when they need to update a record
        /// in the underlying table.  If you are generating your own custom-written data
        /// tier, you must make sure that you provide the stored procedures referenced
        /// in the template used to generate the data tier.
        /// </remarks>
        /// <seealso cref="OBSAVEL.ComponentModel::BusinessObject">BusinessObject</seealso>
        [Generated()]
        public static void UpdateRecord(char id, string name)
        {
            // Format parameters for call to stored procedure.
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            // The char key is sent as a one-character fixed-length ANSI string to match the
            // char(1) column. Update, insert and delete all use the same mapping, so change them
            // together.
            parameters[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
            // The size of 50 matches the varchar(50) column. Keep the two in step if the column
            // changes.
            parameters[1] = current.CreateParameter("@name", DbType.AnsiString, 50, name);
            
            // Call the stored procedure.
            current.ExecuteNonQuery("VC3Reporting.ReportColumnType_UpdateRecord", parameters);
        }
        
        /// <summary>
        /// Calls the stored procedure <code>ReportColumnType_InsertRecord</code>.
        /// It creates a new record in the underlying data table.
        /// </summary>
        /// <param name="id">The value for the parameter <paramref name="id" />, of data type <code>char(1)</code>.</param>
        /// <param name="name">The value for the parameter <paramref name="name" />, of data type <code>varchar(50)</code>.</param>
        /// <returns>The value of the parameter <code>@id</code>.</returns>
        /// <remarks>
        /// This method is called when the database access methods in the
        /// <code>OBSAVEL.ComponentModel.BusinessObject</code> class and subrates
        /// need to create a record in the underlying table.  If you are generating
        /// your own custom-written data tier, you must make sure that you provide
        /// the stored procedures referenced in the template used to generate the
        /// data tier.
        /// </remarks>
        /// <seealso cref="OBSAVEL.ComponentModel::BusinessObject">BusinessObject</seealso>
        [Generated()]
        public static char InsertRecord(char id, string name)
        {
            // Format parameters for call to stored procedure.
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            // The parameters are built the same way as in UpdateRecord. The scalar result is
            // unboxed straight to char, so the procedure must return the id as a boxed char. A
            // null or string result makes the cast throw InvalidCastException.
            parameters[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
            parameters[1] = current.CreateParameter("@name", DbType.AnsiString, 50, name);
            
            // Call the stored procedure.
            return System.Convert.ToChar(current.ExecuteScalar("VC3Reporting.ReportColumnType_InsertRecord", parameters));
        }
        
        /// <summary>
        /// Calls the stored procedure <code>ReportColumnType_GetRecords</code>.
        /// It returns multiple records from the underlying table.
        /// </summary>
        /// <param name="ids">The value for the parameter <paramref name="ids" />, of type <code>[char(1)]</code>.</param>
        /// <returns>An <code>IDataReader</code> containing the method's results.</returns>
        /// <remarks>
        /// Database access methods in the <code>OBSAVEL.ComponentModel.BusinessObject</code>
        /// class and subrates call this method when they need to fetch multiple records
        /// from the underlying table.  If you are generating your own custom-written
        /// data tier, you must make sure that you provide the stored procedures referenced
        /// in the template used to generate the data tier.
        /// </remarks>
        /// <seealso cref="OBSAVEL.ComponentModel::BusinessObject">BusinessObject</seealso>
        [Generated()]
        public static IDataReader GetRecords(string[] ids)
        {
            // Format parameters for call to stored procedure.
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            // All requested ids travel in the single @ids parameter, so one round trip returns
            // every matching row. The reader is returned open, and the caller must read and
            // dispose it.
            parameters[0] = current.CreateParameter("@ids", ids);
            
            // Call the stored procedure.
            return current.ExecuteReader("VC3Reporting.ReportColumnType_GetRecords", parameters);
        }
        
        /// <summary>
        /// Calls the stored procedure <code>ReportColumnType_GetRecords</code>.
        /// It returns multiple records from the underlying table.
        /// </summary>
        /// <param name="ids">The value for the parameter <paramref name="ids" />, of type <code>[char(1)]</code>.</param>
        /// <returns>An <code>IDataReader</code> containing the method's results.</returns>
        /// <remarks>
        /// Database access methods in the <code>OBSAVEL.ComponentModel.BusinessObject</code>
        /// class and subrates call this method when they need to fetch multiple records
        /// from the underlying table.  If you are generating your own custom-written
        /// data tier, you must make sure that you provide the stored procedures referenced
        /// in the template used to generate the data tier.
        /// </remarks>
        /// <seealso cref="OBSAVEL.ComponentModel::BusinessObject">BusinessObject</seealso>
        [Generated()]
        public static IDataReader GetRecords(BusinessObject.IdentifierList ids)
        {
            // Format parameters for call to stored procedure.
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            // This overload calls the same procedure as the string array overload, so both must
            // keep producing an @ids parameter the procedure accepts. Only the source of the
            // identifiers differs.
            parameters[0] = current.CreateParameter("@ids", ids);
            
            // Call the stored procedure.
            return current.ExecuteReader("VC3Reporting.ReportColumnType_GetRecords", parameters);
        }
        
        /// <summary>
        /// Calls the stored procedure <code>ReportColumnType_DeleteRecord</code>.
        /// It removes a record from the underlying data table.
        /// </summary>
        /// <param name="id">The value for the parameter <paramref name="id" />, of data type <code>char(1)</code>.</param>
        /// <remarks>
        /// Database access methods in the <code>OBSAVEL.ComponentModel.BusinessObject</code>
        /// class and subrates call this method when they need to delete a records from the
        /// underlying table.  If you are generating your own custom-written data tier,
        /// you must make sure that you provide the stored procedures referenced
        /// in the template used to generate the data tier.
        /// </remarks>
        /// <seealso cref="OBSAVEL.ComponentModel::BusinessObject">BusinessObject</seealso>
        [Generated()]
        public static void DeleteRecord(char id)
        {
            // Format parameters for call to stored procedure.
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            // The key is mapped as in UpdateRecord so the delete matches the same char(1) value.
            parameters[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
            
            // Call the stored procedure.
            current.ExecuteNonQuery("VC3Reporting.ReportColumnType_DeleteRecord", parameters);
        }
        #endregion // Stored procedures
        #endregion // Methods
    }
}

namespace OBSAVEL.Reporting.Design.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using OBSAVEL.Data;
    using OBSAVEL.ComponentModel;
    
    
    /// <summary>
    /// This class is a stored procedure wrapper for operations on the data
    /// object ReportGroupColumn.
    /// </summary>
    [Generated()]
    public class ReportGroupColumnData : DataLayerBase
    {
        #region Fields
        /// <summary>
        /// This is the single shared instance used by the static methods. The private constructor
        /// keeps it the only one, and it is created on first use of the type.
        /// </summary>
        private static ReportGroupColumnData current = new ReportGroupColumnData();
        #endregion // Fields
        #region Constructors
        [Generated()]
        private ReportGroupColumnData() : 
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
                // Both GetRecordsByReport overloads run under this provider. Callers that need the
                // same transaction read it here.
                return current.TransactionProvider;
            }
        }
        #endregion // Properties
        #region Methods
        #region Stored procedures
        /// <summary>
        /// Calls the stored procedure <code>ReportGroupColumn_GetRecordsByReport</code>.
        /// It returns multiple records from the underlying table by given report GUID.
        /// </summary>
        /// <param name="ids">The value for the parameter <paramref name="ids" />, of type <code>[uniqueidentifier]</code>.</param>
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
        public static IDataReader GetRecordsByReport(Guid[] ids)
        {
            // Format parameters for call to stored procedure.
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            // Every report Guid goes in the one @ids parameter, so a single reader can hold the
            // group columns of several reports. Callers that need them per report must split the
            // rows themselves. The reader is returned open, and the caller must read and dispose
            // it.
            parameters[0] = current.CreateParameter("@ids", ids);
            
            // Call the stored procedure.
            return current.ExecuteReader("VC3Reporting.ReportGroupColumn_GetRecordsByReport", parameters);
        }
        
        /// <summary>
        /// Calls the stored procedure <code>ReportGroupColumn_GetRecordsByReport</code>.
        /// It returns multiple records from the underlying table by given report GUID.
        /// </summary>
        /// <param name="ids">The value for the parameter <paramref name="ids" />, of type <code>[uniqueidentifier]</code>.</param>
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
        public static IDataReader GetRecordsByReport(BusinessObject.IdentifierList ids)
        {
            // Format parameters for call to stored procedure.
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            // This overload calls the same procedure as the Guid array overload. Keep both
            // producing an @ids value the procedure accepts.
            parameters[0] = current.CreateParameter("@ids", ids);
            
            // Call the stored procedure.
            return current.ExecuteReader("VC3Reporting.ReportGroupColumn_GetRecordsByReport", parameters);
        }
        #endregion // Stored procedures
        #endregion // Methods
    }
}

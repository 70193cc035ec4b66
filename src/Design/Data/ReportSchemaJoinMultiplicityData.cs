/*
 * Static data access for join multiplicity records, which are keyed by one character instead of a
 * Guid. Every method sends its call to a stored procedure through one private singleton and shares
 * its transaction provider. Each row stores a name and a lower and upper bound, and the code
 * passes both bounds unchanged without checking them. Insert takes its key from the caller and
 * then reads back the key that the procedure returns.
 */
using System;
using System.Data;
using OBSAVEL.ComponentModel;
using OBSAVEL.Data;

namespace OBSAVEL.Reporting.Design.Data
{
	#region CSLA object: ReportSchemaJoinMultiplicityData
	/// <summary>
    /// Data layer for the ReportSchemaJoinMultiplicity business object.
	/// </summary>
	#pragma warning disable 1591 // disable warning for contained members
	#pragma warning disable 1573
	[GeneratedAttribute()]
	public class ReportSchemaJoinMultiplicityData : DataLayerBase
	{
		#region Singleton

		[GeneratedAttribute()]
		private ReportSchemaJoinMultiplicityData() {}

		/// <summary>
		/// Single shared instance, built when the type is first touched; every static member below
		/// delegates to it.
		/// </summary>
		private static ReportSchemaJoinMultiplicityData current = new ReportSchemaJoinMultiplicityData();

		#endregion

		#region Public Transactional Methods

		[GeneratedAttribute(KeepComments=true)]
		public static ITransactionProvider Transaction { get { return current.TransactionProvider; } }

        #endregion

		#region Public Nontransactional Methods

		[GeneratedAttribute()]
		public static void UpdateRecord(char id, string name, int lowerBound, int upperBound)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[4];
			// The char key is sent as a fixed-length ANSI string of length 1, so a key such as 'M'
			// goes over as "M".
			parameters[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
			parameters[1] = current.CreateParameter("@name", DbType.AnsiString, 50, name);
			parameters[2] = current.CreateParameter("@lowerBound", DbType.Int32, lowerBound);
			parameters[3] = current.CreateParameter("@upperBound", DbType.Int32, upperBound);
			current.ExecuteNonQuery("VC3Reporting.ReportSchemaJoinMultiplicity_UpdateRecord", parameters);
		}

		[GeneratedAttribute()]
		public static char InsertRecord(char id, string name, int lowerBound, int upperBound)
		{
			// Unlike the Guid-keyed tables, the caller chooses the key here, and the procedure
			// still returns one.
			IDbDataParameter[] parameters = new IDbDataParameter[4];
			parameters[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
			parameters[1] = current.CreateParameter("@name", DbType.AnsiString, 50, name);
			parameters[2] = current.CreateParameter("@lowerBound", DbType.Int32, lowerBound);
			parameters[3] = current.CreateParameter("@upperBound", DbType.Int32, upperBound);
			// Convert.ToChar returns '\0' for a null result, accepts a string only if it is
			// exactly one character long (so "M" gives 'M' and "MM" throws FormatException), and
			// throws on DBNull.
			return Convert.ToChar(current.ExecuteScalar("VC3Reporting.ReportSchemaJoinMultiplicity_InsertRecord", parameters));
		}

		[GeneratedAttribute()]
		public static IDataReader GetRecords(string[] ids)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			parameters[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportSchemaJoinMultiplicity_GetRecords", parameters);
		}

		[GeneratedAttribute()]
		public static IDataReader GetRecords(BusinessObject.IdentifierList ids)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			parameters[0] = current.CreateParameter("@ids", ids);
			return current.ExecuteReader("VC3Reporting.ReportSchemaJoinMultiplicity_GetRecords", parameters);
		}

		[GeneratedAttribute()]
		public static void DeleteRecord(char id)
		{
			IDbDataParameter[] parameters = new IDbDataParameter[1];
			// Uses the same fixed-length, one-character encoding as insert and update, so the key
			// matches the stored value.
			parameters[0] = current.CreateParameter("@id", DbType.AnsiStringFixedLength, 1, id);
			current.ExecuteNonQuery("VC3Reporting.ReportSchemaJoinMultiplicity_DeleteRecord", parameters);
		}

		#endregion
	}
	#pragma warning restore 1573
	#pragma warning restore 1591
	#endregion
}

/*
 * Business object for one join multiplicity, keyed by a single char and carrying a name plus lower
 * and upper bounds. The four static fields fetch shared instances through GetInstance when the
 * type is first initialized. Name and the bounds send reads and writes through OnPropertyGet and
 * OnPropertySet. OnInit fills the fields from a data record, and the insert, update and delete
 * hooks pass the same fields to ReportSchemaJoinMultiplicityData.
 */
#pragma warning disable 1591

using System;
using System.Data;
using OBSAVEL;
using OBSAVEL.Data;
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.DataPortal;
using OBSAVEL.Reporting;
using OBSAVEL.Reporting.Design.Data;
using ExoGraph.Injection;


namespace OBSAVEL.Reporting.Design
{
	[Serializable]
	[Generated(KeepComments=true)]
	[ReadOnlyScope]
	public class ReportSchemaJoinMultiplicity : BusinessObject
	{
		#region Static Readonly Properties

		/// <summary>
		/// Each field is filled once during type initialization by a lookup on its char id, so
		/// every reader of One or the others gets the same reference from that field.
		/// </summary>
		public static readonly ReportSchemaJoinMultiplicity One = GetInstance('I');
		public static readonly ReportSchemaJoinMultiplicity ZeroToOne = GetInstance('L');
		public static readonly ReportSchemaJoinMultiplicity OneToMany = GetInstance('R');
		public static readonly ReportSchemaJoinMultiplicity ZeroToMany = GetInstance('Z');
		#endregion

		#region Private Fields

		[Generated(KeepComments=true)]
		private char id;

		[Generated(KeepComments=true)]
		private string name;

		[Generated(KeepComments=true)]
		private int lowerBound;

		[Generated(KeepComments=true)]
		private int upperBound;

		#endregion

		#region Public Constructors
		[Generated(KeepComments=true)]
		public ReportSchemaJoinMultiplicity() : base()
		{
		}
		
		[Generated(KeepComments=true)]
		public ReportSchemaJoinMultiplicity(char id) : base()
		{
			// Only this constructor calls Register; the parameterless one leaves id at its
			// default.
			this.id = id;
			Register();
		}
		
		#endregion


		#region Public Properties

		// Id
		
		[IdAttribute]
		[RequiredAttribute]
		[Generated(KeepComments=true)]
		public char Id
		{
			get 
			{
				
				// Unlike the other properties, Id skips OnPropertyGet here and OnPropertySet in
				// its setter.
				return id;
				
			}
			set 
			{
				
				id = value;
				
			}
		}
		
		// Name
		
		[RequiredAttribute]
		[Generated(KeepComments=true)]
		[Length(50)]
		public string Name
		{
			get 
			{
				
				this.OnPropertyGet();
				return name;
				
			}
			set 
			{
				
				name = (string)OnPropertySet("Name",value);
				
			}
		}
		
		// LowerBound
		
		[RequiredAttribute]
		[Generated(KeepComments=true)]
		public int LowerBound
		{
			get 
			{
				
				this.OnPropertyGet();
				return lowerBound;
				
			}
			set 
			{
				
				lowerBound = (int)OnPropertySet("LowerBound",value);
				
			}
		}
		
		// UpperBound
		
		[RequiredAttribute]
		[Generated(KeepComments=true)]
		public int UpperBound
		{
			get 
			{
				
				this.OnPropertyGet();
				return upperBound;
				
			}
			set 
			{
				
				upperBound = (int)OnPropertySet("UpperBound",value);
				
			}
		}
		
		#endregion
		
		#region Protected Properties
		
		[Generated(KeepComments=true)]
		protected override ITransactionProvider Transaction
		{
			get { return ReportSchemaJoinMultiplicityData.Transaction; }
		}
		
		#endregion
		
		#region Public Static Methods
		
		[Generated(KeepComments=true)]
		public static ReportSchemaJoinMultiplicity GetInstance(string id)
		{
			// Both overloads reach the same base lookup, passing the id as given.
			return (ReportSchemaJoinMultiplicity)BusinessObject.GetInstance(typeof(ReportSchemaJoinMultiplicity), id);
		}
		
		[Generated(KeepComments=true)]
		public static ReportSchemaJoinMultiplicity GetInstance(char id)
		{
			return (ReportSchemaJoinMultiplicity)BusinessObject.GetInstance(typeof(ReportSchemaJoinMultiplicity), id);
		}
		
		#endregion
		
		#region Protected Methods to Override
		
		[Generated(KeepComments=true)]
		protected override void OnInit(IDataRecord data)
		{			
			// Columns are read by name, so the record must contain name, lowerBound and
			// upperBound. The id is not read here.
			name = data.GetString(data.GetOrdinal("name"));
			lowerBound = data.GetInt32(data.GetOrdinal("lowerBound"));
			upperBound = data.GetInt32(data.GetOrdinal("upperBound"));
		}
		
		[Generated(KeepComments=true)]
		protected override IDataReader GetData(IdentifierList ids)
		{
			return ReportSchemaJoinMultiplicityData.GetRecords(ids);
		}
		

		
		//Database interaction		
		[Generated(KeepComments=true)]
		protected override void OnInsert()
		{
			// The id returned by InsertRecord replaces Id, so the key afterwards is whatever the
			// data layer reports.
			Id = ReportSchemaJoinMultiplicityData.InsertRecord(Id, name, lowerBound, upperBound);
		}
		
		[Generated(KeepComments=true)]
		protected override void OnUpdate()
		{
			ReportSchemaJoinMultiplicityData.UpdateRecord(Id, name, lowerBound, upperBound);
		}
		
		[Generated(KeepComments=true)]
		protected override void OnDelete()
		{
			ReportSchemaJoinMultiplicityData.DeleteRecord(Id);
		}
		
		#endregion
	}
}

#pragma warning restore 1591

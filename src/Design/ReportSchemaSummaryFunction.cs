/*
 * Represents one named summary function for report schemas, keyed by a char id and stored through
 * ReportSchemaSummaryFunctionData, whose Transaction, GetRecords, InsertRecord, UpdateRecord and
 * DeleteRecord back the BusinessObject overrides. FunctionExpression is a format pattern that
 * ToSql fills with the expression being summarized. Name, Sequence and FunctionExpression route
 * reads and writes through OnPropertyGet and OnPropertySet, while Id does not. Both constructors
 * first call InitializeAspects, which creates per-instance credentials and then the graph
 * implementation that the IGraphInstance and IComposed members delegate to.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Permissions;
using System.Security.Principal;

using PostSharp.Extensibility;
using PostSharp.Laos;
using ExoGraph;
using ExoGraph.Injection;

using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design.Data;

#pragma warning disable 1591
#pragma warning disable 612
#pragma warning disable 618

namespace OBSAVEL.Reporting.Design
{
	#region ReportSchemaSummaryFunction
	
	[GeneratedAttribute(KeepComments = true)]
	[Serializable]
	[ReadOnlyScope]
	public partial class ReportSchemaSummaryFunction : BusinessObject
	, IGraphInstance, IComposed<IGraphInstance>
	{
		[GeneratedAttribute(KeepComments = true)]
		private string name = null;

		[GeneratedAttribute(KeepComments = true)]
		private int sequence = 0;

		[GeneratedAttribute(KeepComments = true)]
		private string functionExpression = null;

		[GeneratedAttribute(KeepComments = true)]
		private char id;

		/// <summary>
		/// The argument replaces the {0} placeholder, so a FunctionExpression of "SUM({0})" with
		/// "amount" yields "SUM(amount)". A null FunctionExpression makes string.Format throw, and
		/// any other unescaped braces in it cause a FormatException.
		/// </summary>
		internal string ToSql(string expressionToSummarize){
			return string.Format(FunctionExpression, expressionToSummarize);
		}
		public override string ToString(){
			return Name;
		}

#pragma warning disable 169
		/// <summary>
		/// Left out of serialization, unlike graphInstance below.
		/// </summary>
		[NonSerialized]
		private InstanceCredentials instanceCredentials;
		private IGraphInstance graphInstance; // Implementation for IGraphInstance.Instance


		#region Constructors
		[GeneratedAttribute(KeepComments = true)]
		public ReportSchemaSummaryFunction()
		{
			InitializeAspects();  //Required by PostSharp
		}

		[GeneratedAttribute(KeepComments = true)]
		public ReportSchemaSummaryFunction(char id) 
		{
			InitializeAspects();  //Required by PostSharp
			this.id = id;
			this.Register();
		}
		#endregion

		#region Properties

		[GeneratedAttribute(KeepComments = true)]
		[Required, Length(20)]
		public string Name
		{
			 [GeneratedAttribute]
			get
			{
				OnPropertyGet();
				return name;
			}
			 [GeneratedAttribute]
			set
			{
				// Stores whatever OnPropertySet returns, which need not be the value passed in.
				this.name = OnPropertySet<string>( "Name", value);
			}
		}

		[GeneratedAttribute(KeepComments = true)]
		[Required]
		public int Sequence
		{
			 [GeneratedAttribute]
			get
			{
				OnPropertyGet();
				return sequence;
			}
			 [GeneratedAttribute]
			set
			{
				this.sequence = OnPropertySet<int>( "Sequence", value);
			}
		}

		[GeneratedAttribute(KeepComments = true)]
		[Required, Length(50)]
		public string FunctionExpression
		{
			 [GeneratedAttribute]
			get
			{
				OnPropertyGet();
				return functionExpression;
			}
			 [GeneratedAttribute]
			set
			{
				this.functionExpression = OnPropertySet<string>( "FunctionExpression", value);
			}
		}

		[GeneratedAttribute(KeepComments = true)]
		[Required, BusinessObject.Id]
		public char Id
		{
			 [GeneratedAttribute]
			get
			{
				// Reads the field directly, skipping the OnPropertyGet call the other properties
				// make.
				return id;
			}
			 [GeneratedAttribute]
			set
			{
				id = value;
			}
		}
		#endregion
		#region Overrideable Properties
		[GeneratedAttribute(KeepComments = true)]
		protected override ITransactionProvider Transaction
		{
			[GeneratedAttribute]
			get
			{
				return ReportSchemaSummaryFunctionData.Transaction;
			}
		}
		#endregion
		#region Methods

		#region Generated Static GetInstance Methods

		[GeneratedAttribute(KeepComments = true)]
		public static ReportSchemaSummaryFunction GetInstance(string id)
		{
			return (ReportSchemaSummaryFunction)GetInstance(typeof(ReportSchemaSummaryFunction), id);
		}

		[GeneratedAttribute(KeepComments = true)]
		public static ReportSchemaSummaryFunction GetInstance(char id)
		{
			return (ReportSchemaSummaryFunction)GetInstance(typeof(ReportSchemaSummaryFunction), id);
		}

		#endregion

		[GeneratedAttribute(KeepComments = true)]
		protected override void OnInit(IDataRecord data)
		{
			// Columns are looked up by name on each call. The id is not read here.
			name = data.GetString(data.GetOrdinal("name"));
			sequence = data.GetInt32(data.GetOrdinal("sequence"));
			functionExpression = data.GetString(data.GetOrdinal("functionExpression"));
		}

		[GeneratedAttribute(KeepComments = true)]
		protected override IDataReader GetData(BusinessObject.IdentifierList ids)
		{
			return ReportSchemaSummaryFunctionData.GetRecords(ids);
		}

		[GeneratedAttribute(KeepComments = true)]
		protected override void OnInsert()
		{
			// The returned key replaces Id, so the in-memory id matches what the insert stored.
			// Backing fields are passed directly, so no OnPropertyGet calls happen during the
			// insert.
			Id = ReportSchemaSummaryFunctionData.InsertRecord(Id, name, sequence, functionExpression);
		}

		[GeneratedAttribute(KeepComments = true)]
		protected override void OnUpdate()
		{
			ReportSchemaSummaryFunctionData.UpdateRecord(Id, name, sequence, functionExpression);
		}


		[GeneratedAttribute(KeepComments = true)]
		protected override void OnDelete()
		{
			ReportSchemaSummaryFunctionData.DeleteRecord(Id);
		}
		#endregion
	}
	#endregion

	
	#region ReportSchemaSummaryFunction graph instance

	public partial class ReportSchemaSummaryFunction
	{
		protected InstanceCredentials GetInstanceCredentials(){
			return instanceCredentials;
		}

		/// <summary>
		/// Forwards to the implementation created in InitializeAspectsHelper.
		/// </summary>
		GraphInstance IGraphInstance.Instance { get { return graphInstance.Instance; } }

		[System.Diagnostics.DebuggerNonUserCode]
		IGraphInstance IComposed<IGraphInstance>.GetImplementation(InstanceCredentials credentials) { 
			// The caller's credentials must match this instance's before the implementation is
			// handed out. SetImplementation applies the same check before replacing it.
			GetInstanceCredentials().AssertEquals(credentials); return graphInstance; }

		[System.Diagnostics.DebuggerNonUserCode]
		void IComposed<IGraphInstance>.SetImplementation(InstanceCredentials credentials, IGraphInstance implementation) { 
			GetInstanceCredentials().AssertEquals(credentials); graphInstance = implementation; }

		/// <summary>
		/// One static aspect shared by every instance, used only to create each instance's own
		/// implementation object.
		/// </summary>
		private static readonly InjectionGraphTypeProvider.InjectionGraphType.InstanceAspect instanceAspect = new InjectionGraphTypeProvider.InjectionGraphType.InstanceAspect();
		private void InitializeAspectsHelper()
		{
			// Credentials must exist first, because the event args passed to
			// CreateImplementationObject carry them.
			instanceCredentials = InstanceCredentials.MakeNew();
			graphInstance = (IGraphInstance)((ICompositionAspect)instanceAspect).CreateImplementationObject(new InstanceBoundLaosEventArgs(this) { InstanceCredentials = GetInstanceCredentials() });
		}

		/// <summary>
		/// Initializes the generated aspects on this entity.
		/// </summary>
		protected virtual void InitializeAspects()
		{
			InitializeAspectsHelper();
		}
	}
	#endregion
}
#pragma warning restore 618
#pragma warning restore 612
#pragma warning restore 1591

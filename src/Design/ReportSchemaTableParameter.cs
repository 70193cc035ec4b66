/*
 * Stores one report-schema table parameter as a persisted business object: a name, a required
 * flag, a sequence number, and references to a column, a table and an operator. Every property
 * getter and setter goes through the base class's OnPropertyGet and OnPropertySet, and the setter
 * stores whatever OnPropertySet returns. Loading, insert, update and delete are all passed on to
 * ReportSchemaTableParameterData, and missing references are written as DataConverter.GuidNull.
 * Each constructor builds composition credentials and an IGraphInstance implementation, and the
 * explicit interface methods check those credentials before they return or replace the
 * implementation.
 */
namespace OBSAVEL.Reporting.Design
{
	using System;
	using System.Data;
	using System.Diagnostics;

	using OBSAVEL.ComponentModel;
	using OBSAVEL.Reporting.Design.Data;
	using PostSharp.Laos;
	using ExoGraph;
	using ExoGraph.Injection;

	[Serializable]
	[ReadOnlyScope]
	[Generated(KeepComments=true)]
	public partial class ReportSchemaTableParameter : GuidBusinessObject , IGraphInstance, IComposed<IGraphInstance>
	{
		[Generated(KeepComments=true)]
		private string name;
		[Generated(KeepComments=true)]
		private bool isRequired;
		[Generated(KeepComments=true)]
		private int sequence;
		[Generated(KeepComments=true)]
		private ReportSchemaColumn column;
		[Generated(KeepComments=true)]
		private ReportSchemaTable table;
		[Generated(KeepComments=true)]
		private ReportSchemaOperator @operator;

		[Generated(KeepComments=true)]
		public ReportSchemaTableParameter()
		{
			// This must run before any IGraphInstance use, because IGraphInstance.Instance reads
			// through m__Implementation, which is null until this call.
			InitializeComposition();
		}

		[Generated(KeepComments=true)]
		public ReportSchemaTableParameter(Guid id)
			: base(id)
		{
			InitializeComposition();
		}

		[Required]
		[Length(50)]
		[Generated(KeepComments=true)]
		public string Name
		{
			get
			{
				OnPropertyGet();
				return name;
			}

			set
			{
				// The field takes OnPropertySet's return value rather than value itself, so the
				// base call decides what is stored, and the cast requires it to return a string.
				name = (string) OnPropertySet("Name", value);
			}
		}

		[Required]
		[Generated(KeepComments=true)]
		public bool IsRequired
		{
			get
			{
				OnPropertyGet();
				return isRequired;
			}

			set
			{
				isRequired = (bool) OnPropertySet("IsRequired", value);
			}
		}

		[Required]
		[Generated(KeepComments=true)]
		public int Sequence
		{
			get
			{
				OnPropertyGet();
				return sequence;
			}

			set
			{
				sequence = (int) OnPropertySet("Sequence", value);
			}
		}

		[Required]
		[Generated(KeepComments=true)]
		public ReportSchemaColumn Column
		{
			get
			{
				OnPropertyGet();
				return column;
			}

			set
			{
				column = (ReportSchemaColumn) OnPropertySet("Column", value);
			}
		}

		[Required]
		[Generated(KeepComments=true)]
		public ReportSchemaTable Table
		{
			get
			{
				OnPropertyGet();
				return table;
			}

			set
			{
				table = (ReportSchemaTable) OnPropertySet("Table", value);
			}
		}

		[Required]
		[Generated(KeepComments=true)]
		public ReportSchemaOperator Operator
		{
			get
			{
				OnPropertyGet();
				return @operator;
			}

			set
			{
				@operator = (ReportSchemaOperator) OnPropertySet("Operator", value);
			}
		}

		[Generated(KeepComments=true)]
		protected override ITransactionProvider Transaction
		{
			get
			{
				// All instances share the static transaction of the data class.
				return ReportSchemaTableParameterData.Transaction;
			}
		}

		[Generated(KeepComments=true)]
		public static ReportSchemaTableParameter GetInstance(string id)
		{
			// Lookup goes through the base class by type and id, and the cast fails if it yields
			// an object of another type.
			return (ReportSchemaTableParameter) BusinessObject.GetInstance(typeof(ReportSchemaTableParameter), id);
		}

		[Generated(KeepComments=true)]
		public static ReportSchemaTableParameter GetInstance(Guid id)
		{
			return (ReportSchemaTableParameter) BusinessObject.GetInstance(typeof(ReportSchemaTableParameter), id); 
		}

		[Generated(KeepComments = true)]
		protected override void OnInit(IDataRecord data)
		{
			// Fields are assigned directly here, not through the setters, so loading bypasses
			// OnPropertySet. Each reference is resolved from its stored Guid through that type's
			// own GetInstance.
			name = data.GetString(data.GetOrdinal("name"));
			isRequired = data.GetBoolean(data.GetOrdinal("isRequired"));
			sequence = data.GetInt32(data.GetOrdinal("sequence"));
			column = ReportSchemaColumn.GetInstance(data.GetGuid(data.GetOrdinal("schemaColumn")));
			table = ReportSchemaTable.GetInstance(data.GetGuid(data.GetOrdinal("schemaTable")));
			@operator = ReportSchemaOperator.GetInstance(data.GetGuid(data.GetOrdinal("SchemaOperator")));
		}

		[Generated(KeepComments = true)]
		protected override IDataReader GetData(BusinessObject.IdentifierList ids)
		{
			return ReportSchemaTableParameterData.GetRecords(ids);
		}

		[Generated(KeepComments = true)]
		protected override void OnInsert()
		{
			// The stored Id comes from InsertRecord's return value. The arguments are in the order
			// operator then table, which differs from the field order. A null reference becomes
			// GuidNull.
			Id = ReportSchemaTableParameterData.InsertRecord(name, isRequired, sequence, column == null?DataConverter.GuidNull:column.Id, @operator == null?DataConverter.GuidNull:@operator.Id, table == null?DataConverter.GuidNull:table.Id);
		}

		[Generated(KeepComments = true)]
		protected override void OnUpdate()
		{
			// The arguments follow the same order as the insert, with the existing Id first.
			ReportSchemaTableParameterData.UpdateRecord(Id, name, isRequired, sequence, column == null?DataConverter.GuidNull:column.Id, @operator == null?DataConverter.GuidNull:@operator.Id, table == null?DataConverter.GuidNull:table.Id);
		}

		[Generated(KeepComments = true)]
		protected override void OnDelete()
		{
			ReportSchemaTableParameterData.DeleteRecord(Id);
		}
		
		/// <summary>
		/// These credentials are created per instance in InitializeComposition and are left out of
		/// serialization.
		/// </summary>
		[NonSerialized]
		InstanceCredentials m__Composition;

		protected InstanceCredentials GetInstanceCredentials() { return m__Composition; }

		IGraphInstance m__Implementation;
		GraphInstance IGraphInstance.Instance{ get { return m__Implementation .Instance; }}
		
		[DebuggerNonUserCode]
		IGraphInstance IComposed<IGraphInstance>.GetImplementation(InstanceCredentials credentials)
		{
		    // Only a caller holding the credentials made in InitializeComposition gets the
		    // implementation.
		    GetInstanceCredentials().AssertEquals( credentials );
		    return m__Implementation;
		}
		
		[DebuggerNonUserCode]
		void IComposed<IGraphInstance>.SetImplementation(InstanceCredentials credentials, IGraphInstance implementation)
		{
		    // The same credential check guards replacement, so the implementation can only be
		    // swapped by whoever holds the matching credentials.
		    GetInstanceCredentials().AssertEquals( credentials );
		    m__Implementation = implementation;
		}
		
		/// <summary>
		/// One aspect instance is shared by every object of this type. Each call to
		/// CreateImplementationObject receives the object it is bound to through the event args.
		/// </summary>
		private static readonly InjectionGraphTypeProvider.InjectionGraphType.InstanceAspect instanceAspect = new InjectionGraphTypeProvider.InjectionGraphType.InstanceAspect();
		void InitializeComposition()
		{
		    this.m__Composition = InstanceCredentials.MakeNew();
		    InstanceBoundLaosEventArgs eventArgs = new InstanceBoundLaosEventArgs(this);
		    eventArgs.InstanceCredentials = GetInstanceCredentials();
		    // The event args carry the fresh credentials, so the implementation it creates is tied
		    // to the same credentials that later guard it.
		    this.m__Implementation = (IGraphInstance)(((ICompositionAspect)instanceAspect).CreateImplementationObject(eventArgs));
		}
		
		protected virtual void InitializeAspects()
		{
		    // Calling this again replaces both the credentials and the implementation, so any
		    // credentials handed out earlier stop matching.
		    this.InitializeComposition();
		}
	}
}

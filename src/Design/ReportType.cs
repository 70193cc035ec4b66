using System;
using System.Data;
using System.Threading;
using PostSharp.Laos;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design.Data;
using OBSAVEL.Security.Authentication;
using ExoGraph.Injection;

namespace OBSAVEL.Reporting.Design
{
	/// <summary> Instance class for ReportType. </summary>
	[ReadOnlyScope]
	[InheritanceScheme]
	[ListValues("All")]
	[TypeId]
/// <remarks>Auto Generated -OBSAVEL</remarks>
[Serializable][Generated( KeepComments = true )]
public class ReportType:
		BusinessObject, IGraphInstance, IComposed<IGraphInstance>
{
/// <remarks>Auto Generated -OBSAVEL</remarks>
[Generated( KeepComments = true )]
private char id;

/// <remarks>Auto Generated -OBSAVEL</remarks>
[Generated( KeepComments = true )]
private string name;

/// <remarks>Auto Generated -OBSAVEL</remarks>
[Generated( KeepComments = true )]
private bool isEditable;

     private ReportTypeTable primaryTable;
	
[NonSerialized]
private Reference<ReportList> reports = CreateListReference< OBSAVEL.Reporting.Design.ReportList>(new ListLoader( ReportData.GetRecordsByType), "Type");

/// <remarks>Auto Generated -OBSAVEL</remarks>
[Generated( KeepComments = true )]
private ReportFormatList formats = new ReportFormatList(new ListLoader ( ReportFormatData.GetRecordsForReportTypeFormatAssociation ),new ListPersister( ReportFormatData.InsertRecordsForReportTypeFormatAssociation ),new ListPersister( ReportFormatData.DeleteRecordsForReportTypeFormatAssociation ));


[NonSerialized]
private ReportTypeTableList tables;
	
[NonSerialized]
private InstanceCredentials _instanceCredentials;


private IGraphInstance _injectionGraphInstance;


     private ReportTypeTableList logicalTables;

     public override string ToString()
	{
		// Returns null when Name is unset, for example on an instance made with the parameterless
		// constructor before it is initialized.
		return this.Name;
	}
		

/// <remarks>Auto Generated -OBSAVEL</remarks>
[Generated( KeepComments = true )]
private string description;
	

public ReportType ()
{
InitializeComposition();

}

/// <remarks>Auto Generated -OBSAVEL</remarks>
[Generated( KeepComments = true )]
public ReportType ( char id )
{
// Composition has to be set up before Register, so the instance is already wired into the graph
// when it becomes known by this id.
InitializeComposition();
	this.id = id;
	
	Register();
}

	/// <summary> Specifies if the user can view this object or not. </summary>
	public override Permission CanView
	{
		get
		{
			// If the current principal is not an IUser, null is passed on. The base CanUserView
			// ignores the user and always grants.
			return CanUserView(Thread.CurrentPrincipal as IUser);
		}
	}

	public ReportTypeTableList AllLogicalTables
	{
		get
		{
			// Cached on first read and filled from Tables, so it carries the same staleness as
			// Tables. Only tables with MergeTableLevel 0 are kept, in Tables order.
			if (this.logicalTables == null)
			{
				this.logicalTables = new ReportTypeTableList();
				foreach (ReportTypeTable table in Tables)
				{
					if (table.MergeTableLevel == 0)
						this.logicalTables.Add(table);
				}
			}

			return this.logicalTables;
		}
	}

	/// <remarks> Auto Generated -OBSAVEL </remarks>
	[Generated( KeepComments = true )]
	public string Description
	{
			get
			{
				OnPropertyGet();
				return this.description;
			}
			set
			{			
				this.description = (string) OnPropertySet("Description", value);
			}
	}
	
	/// <summary> Specifies if the given user can view this object or not. </summary>
	/// <param name="user"> the user for whom to check access rights </param>
	/// <returns>Permission</returns>
	public virtual Permission CanUserView(IUser user)
	{
		return Permission.Grant;
	}
	
	/// <remarks> Auto Generated -OBSAVEL </remarks>
	[Generated( KeepComments = true )]
	[Id]
	[Required]
	public char Id
	{
		get
		{
			return id;
		}
	}

	/// <remarks> Auto Generated -OBSAVEL </remarks>
	[Generated( KeepComments = true )]
	[Length(30)]
	[Required]
	public string Name
	{
			get
			{
				OnPropertyGet();
				return this.name;
			}
			set
			{			
				this.name = (string) OnPropertySet("Name", value);
			}
	}
	
	/// <remarks> Auto Generated -OBSAVEL </remarks>
	[Generated( KeepComments = true )]
	[Required]
	public bool IsEditable
	{
			get
			{
				OnPropertyGet();
				return this.isEditable;
			}
			set
			{			
				this.isEditable = (bool) OnPropertySet("IsEditable", value);
			}
	}
	public  ReportList Reports
		{
			get
			{
				OnPropertyGet();
				return reports.Object;
			}
		}
		
		/// <remarks> Auto Generated -OBSAVEL </remarks>
		[Generated( KeepComments = true )]
		public  ReportFormatList Formats
		{
			get
			{
				OnPropertyGet();
				return formats;
			}
		}
     
	/// <returns> ReportTypeTable. </returns>
	public ReportTypeTable PrimaryTable
	{
		get
		{
			OnPropertyGet();
			return this.primaryTable;
		}
	}

	/// <returns> ReportTypeTableList. </returns>
	public ReportTypeTableList Tables
	{
		get
		{
			// Built once and cached for the life of the instance. A later change to the primary
			// table or its children is not reflected here. The field is NonSerialized, so a
			// deserialized copy rebuilds the list on first use.
			if (this.tables == null)
			{
				ReportTypeTableList list = new ReportTypeTableList();
				// PrimaryTable comes first, then each child table is added before its siblings.
				// Depth-first order: a primary table P with children A(A1) and B gives P, A, A1,
				// B. A null PrimaryTable fails inside AddTables.
				AddTables(PrimaryTable, list);

				this.tables = list;
			}

			return this.tables;
		}
	}
	
	/// <summary>
	/// Recursive, with no guard against cycles. A table that appears among its own descendants
	/// would recurse until the stack overflows.
	/// </summary>
	private static void AddTables(ReportTypeTable table, ReportTypeTableList list)
	{
		list.Add(table);

		foreach (ReportTypeTable childTable in table.ChildTables)
			AddTables(childTable, list);
	}






    /// <summary> GetColumn. </summary>
    /// <param name="schemaColumn"> ReportSchemaColumn. </param>
    /// <returns> ReportTypeColumn. </returns>
    public ReportTypeColumn GetColumn(ReportSchemaColumn schemaColumn)
    {
        return GetColumn(PrimaryTable, schemaColumn);
    }

    /// <summary> GetColumn. </summary>
    /// <param name="table"> ReportTypeTable. </param>
    /// <param name="schemaColumn"> ReportSchemaColumn. </param>
    /// <returns> ReportTypeColumn. </returns>
    private ReportTypeColumn GetColumn(ReportTypeTable table, ReportSchemaColumn schemaColumn)
    {
        // check this table
        foreach (ReportTypeColumn column in table.Columns)
        {
            // Compares by reference, so it only matches the same ReportSchemaColumn instance and
            // not an equal copy.
            if (column.SchemaColumn == schemaColumn)
                return column;
        }

        // check child tables
        foreach (ReportTypeTable childTable in table.ChildTables)
        {
            ReportTypeColumn column = GetColumn(childTable, schemaColumn);

            if (column != null)
                return column;
        }

        return null;
    }





	/// <summary> Specifies the object in charge of tranaction management for thsi type. </summary>
	/// <remarks>Auto Generated -OBSAVEL</remarks>
	[Generated( KeepComments = true )]
	protected override ITransactionProvider Transaction
	{
		get
		{
			return ReportTypeData.Transaction;
		}
	}
	

	/// <summary> Gets an instance of ReportType. </summary>
	/// <param name="id"> The Id.</param>
	/// <remarks>Auto Generated -OBSAVEL</remarks>
	[Generated( KeepComments = true )]
	public static ReportType GetInstance (string id)
	{
		// The string overload hands the string id to BusinessObject.GetInstance as it is. The char
		// overload passes the char.
		return (ReportType)BusinessObject.GetInstance(typeof(ReportType), id);
	}
	

	/// <summary> Gets an instance of ReportType. </summary>
	/// <param name="id"> The Id.</param>
	/// <remarks>Auto Generated -OBSAVEL</remarks>
	[Generated( KeepComments = true )]
	public static ReportType GetInstance (char id)
	{
		return (ReportType)BusinessObject.GetInstance(typeof(ReportType), id);
	}
	
	/// <summary>
	/// Called when this instance's data has to be initialized.
	/// </summary>
	/// <param name="data">The instance's data.</param>
	protected override void OnInit (IDataRecord data)
	{
		// GetString and GetBoolean throw on DBNull, so name, isEditable and description must never
		// be null in the stored record.
		this.name = data.GetString(data.GetOrdinal("name"));
		this.isEditable = data.GetBoolean(data.GetOrdinal("isEditable"));
		this.description = data.GetString(data.GetOrdinal("description"));
		// The primary table is looked up from a Guid column, but OnInsert and OnUpdate do not
		// write it back. It is only ever set from stored data.
		this.primaryTable = ReportTypeTable.GetInstance(data.GetGuid(data.GetOrdinal("primaryTable")));
	}

	/// <remarks> Auto Generated -OBSAVEL </remarks>
	/// <param name="ids"> This classes IdentifierList collection. </param>
	/// <returns> IDataReader. </returns>
	[Generated( KeepComments = true )]
	protected override System.Data.IDataReader GetData(IdentifierList ids)
	{
		return ReportTypeData.GetRecords(ids);
	}
	
	/// <summary> Called when this instance must be inserted in the database. </summary>
	/// <remarks> Auto Generated -OBSAVEL </remarks>
	[Generated( KeepComments = true )]
	protected override void OnInsert ()
	{
		// primaryTable is not passed here. Only id, name, isEditable and description are written.
		ReportTypeData.InsertRecord(id, name, isEditable, description);
	}
	
	/// <summary> Called when this instance must be updated in the database. </summary>
	/// <remarks> Auto Generated -OBSAVEL </remarks>
	[Generated( KeepComments = true )]
	protected override void OnUpdate ()
	{
		ReportTypeData.UpdateRecord(id, name, isEditable, description);
	}
	
	/// <summary> Called when this instance must be deleted from the database. </summary>
	/// <remarks> Auto Generated -OBSAVEL </remarks>
	[Generated( KeepComments = true )]
	protected override void OnDelete ()
	{
		ReportTypeData.DeleteRecord(this.Id);
	}
	
	protected override void OnDeserialization ()
	{
		base.OnDeserialization();
		// The reports reference is NonSerialized, so it is null after deserialization. It is
		// rebuilt here with the same loader and "Type" key as the field initializer, and the two
		// must stay in step.
		reports = CreateListReference< OBSAVEL.Reporting.Design.ReportList>(new ListLoader( ReportData.GetRecordsByType), "Type");
	}
     
    /// <summary>
    /// Static and shared by every caller. CachedDataLoader loads the full list once and serves it
    /// from cache after that.
    /// </summary>
    private static Reference<ReportTypeList> all = CreateListReference<ReportTypeList>(new CachedDataLoader(ReportTypeData.GetAllRecords));

    public static OBSAVEL.Reporting.Design.ReportTypeList All                                                                                                                                                  
    {                                                                                                                                                                                                                 
        get                                                                                                                                                                      
        {                                                                                                                                                          
            return all.Object;                                                                                                                                                                                        
        }                                                                                                                                                                                                             
    }     
    
    /// <summary> Gets the credentials that guard this instance's composed implementations. </summary>
	protected InstanceCredentials GetInstanceCredentials() {
		return _instanceCredentials;
	}
	
	#region Graph Composition

	ExoGraph.GraphInstance IGraphInstance.Instance { get { return _injectionGraphInstance.Instance; } }

	[System.Diagnostics.DebuggerNonUserCode]
	IGraphInstance IComposed<IGraphInstance>.GetImplementation(InstanceCredentials credentials) {
		this._instanceCredentials.AssertEquals(credentials);
		return _injectionGraphInstance;
	}

	[System.Diagnostics.DebuggerNonUserCode]
	void IComposed<IGraphInstance>.SetImplementation( InstanceCredentials credentials, IGraphInstance implementation ) {
		this._instanceCredentials.AssertEquals(credentials);
		_injectionGraphInstance = implementation;
	}
	#endregion
	
	private static readonly InjectionGraphTypeProvider.InjectionGraphType.InstanceAspect instanceAspect = new InjectionGraphTypeProvider.InjectionGraphType.InstanceAspect();
	/// <summary> Creates the credentials and the composed graph instance. </summary>
	private void InitializeComposition() {
		// composition aspects
		this._instanceCredentials = InstanceCredentials.MakeNew();
		// The credentials created on the line above are passed in here. GetImplementation and
		// SetImplementation later assert against these same credentials, so they must exist before
		// this call.
		this._injectionGraphInstance = (IGraphInstance)((ICompositionAspect)instanceAspect).CreateImplementationObject(new InstanceBoundLaosEventArgs( this ) { InstanceCredentials = GetInstanceCredentials() });
	}


	/// <summary> Initializes the aspects. </summary>
	protected virtual void InitializeAspects() {
		// Creates new credentials and a new graph instance. After this, any holder of the old
		// credentials fails the AssertEquals checks.
		InitializeComposition();
	}

}
}

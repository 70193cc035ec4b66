/*
 * Business object for a report column type, keyed by one character and loaded and saved through
 * the BusinessObject base class and ReportColumnTypeData. When the type is first used, six shared
 * instances are looked up by their fixed codes and exposed as static members. Each constructor
 * first creates fresh credentials and a graph instance from the shared aspect, and the IComposed
 * accessors check those credentials before they read or replace that instance. Name goes through
 * the base property hooks, while Id is a plain field. The CRUD overrides map straight onto the
 * data layer.
 */
using System;
using System.Data;
using System.Diagnostics;
using ExoGraph;
using ExoGraph.Injection;
using PostSharp.Laos;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design.Data;

namespace OBSAVEL.Reporting.Design
{
    #region CSLA object: ReportColumnType

    /// <summary>
    /// Generated base class for ReportColumnType business object (ReportColumnType).
    /// </summary>
    /// 
    /// <remarks>
    /// This class is a descendant of <see cref="BusinessObject" />. All CRUD methods
    /// are encapsulated in the base object framework and should not need to be altered for 
    /// typical scenerios. You may alter code in this class, however all changes will be 
    /// overwritten if this class is regenerated (e.g. for schema changes). 
    /// </remarks>
    [Serializable]
    [GeneratedAttribute(KeepComments=true)]
    [ReadOnlyScopeAttribute]
    public class ReportColumnType : BusinessObject, IGraphInstance, IComposed<IGraphInstance>
    { 

        /// <summary>
        /// Key field; the Id setter writes it directly, so changes to it bypass the OnPropertySet
        /// hook that Name uses.
        /// </summary>
        [GeneratedAttribute(KeepComments=true)]
        private char id;          
        [GeneratedAttribute(KeepComments=true)]
        private string name;          

        /// <summary>
        /// Declared above the static ColumnGroup initializer, so it is already set when that lookup
        /// runs; every constructor reads it to build its graph instance.
        /// </summary>
        private static readonly InjectionGraphTypeProvider.InjectionGraphType.InstanceAspect instanceAspect = new InjectionGraphTypeProvider.InjectionGraphType.InstanceAspect();

        #region Constants

        /// <summary>
        /// Codes used by the static initialization below to fetch the shared instances.
        /// </summary>
        public const char SelectId = 'S';
        public const char FilterId = 'F';
        public const char ParameterId = 'P';
        public const char GroupId = 'G';
        public const char ColumnGroupId = 'Y';
        public const char OrderId = 'O';

        #endregion


    #region Init

    /// <summary>
    /// Runs after all static field initializers, so ColumnGroup is fetched before Select, Group,
    /// Order, Filter and Parameter, which load in that order. Each lookup happens once per
    /// application domain.
    /// </summary>
    static ReportColumnType()
    {
        Select = GetInstance(SelectId);
        Group = GetInstance(GroupId);
        Order = GetInstance(OrderId);
        Filter = GetInstance(FilterId);
        Parameter = GetInstance(ParameterId);
    }

    [GeneratedAttribute(KeepComments=true)]
    public ReportColumnType ()
    {
        // A default-constructed object has no id and is not registered, unlike the overload below.
        InitializeGraphInstance ();
    }

    [GeneratedAttribute(KeepComments=true)]
    public ReportColumnType(char id)
    {
        // The graph instance is set up before the id is assigned, and Register runs last so that
        // it sees the key.
        InitializeGraphInstance ();
        this.id = id;
        Register();
    }

    #endregion
    #region Public Properties

    /// <summary>
    /// Original virtual value.
    /// </summary>
    /// <value>
    /// Original virtual value for Id.
    /// </value>
    [RequiredAttribute()]
    [GeneratedAttribute(KeepComments=true)]
    [OBSAVEL.ComponentModel.BusinessObject.Id]
    public char Id
    {
        get { return this.id; }
        set { this.id = value; }
    }

    /// <summary>
    /// Original string value.
    /// </summary>
    /// <value>
    /// Original value for the Name property.
    /// </value>
    [GeneratedAttribute(KeepComments=true)]
    [RequiredAttribute()]
    [OBSAVEL.ComponentModel.LengthAttribute(50)]
    public string Name
    {
        get
        {
            // Reads go through the base hook before the field is returned, which the Id getter
            // does not do.
            OnPropertyGet();
            return this.name;
        }
        set
        {

            // Stores whatever the base hook returns, not the raw value, so the hook can replace
            // the value or reject the change.
            this.name = (string) OnPropertySet("Name", value);
        }
    }


    #endregion

        #region BusinessObject CRUD Methods
        [GeneratedAttribute(KeepComments=true)]
        protected override ITransactionProvider Transaction { get  {return ReportColumnTypeData.Transaction;} }
        #endregion

        #region SingleInstance
        [GeneratedAttribute(KeepComments=true)]
        public static ReportColumnType GetInstance(string id)
        {
            // Both overloads box the key and pass it to the shared lookup; the string form lets
            // callers use text keys.
            return (ReportColumnType) BusinessObject.GetInstance(typeof(ReportColumnType), id);
        }

        [GeneratedAttribute(KeepComments=true)]
        public static ReportColumnType GetInstance(char id)
        {
            return (ReportColumnType) BusinessObject.GetInstance(typeof(ReportColumnType), id);
        }

        private static ReportColumnType filter;
        private static ReportColumnType parameter;
        private static ReportColumnType select;
        private static ReportColumnType group;
        private static ReportColumnType order;

        /// <summary>
        /// The five setters are private and only the static constructor assigns them, so the
        /// instances cannot be swapped from outside.
        /// </summary>
        public static ReportColumnType Filter
        {
            get { return filter; }
            private set { filter = value; }
        }
        public static ReportColumnType Parameter
        {
            get { return parameter; }
            private set { parameter = value; }
        }
        public static ReportColumnType Select
        {
            get { return select; }
            private set { select = value; }
        }
        public static ReportColumnType Group
        {
            get { return group; }
            private set { group = value; }
        }
        public static ReportColumnType Order
        {
            get { return order; }
            private set { order = value; }
        }
        /// <summary>
        /// Unlike the five properties, this is a readonly field, and its initializer runs before
        /// the static constructor.
        /// </summary>
        public static readonly ReportColumnType ColumnGroup = GetInstance(ColumnGroupId);

        #endregion


        #region Databinding

        [GeneratedAttribute(KeepComments=true)]
        protected override void OnInit(IDataRecord data)
        {
            // Only the name is read from the record; GetString throws if the column is DBNull.
            this.name = data.GetString(data.GetOrdinal("name"));
        
        }

        [GeneratedAttribute(KeepComments=true)]
        protected override IDataReader GetData(IdentifierList ids)
        {
            return  ReportColumnTypeData.GetRecords(ids);
        }

        [GeneratedAttribute(KeepComments=true)]
        protected override void OnInsert()
        {
            // Sends the current key and then overwrites Id with the key the procedure returns.
            Id = ReportColumnTypeData.InsertRecord(Id, this.name);
        }

        [GeneratedAttribute(KeepComments=true)]
        protected override void OnUpdate()
        {
            ReportColumnTypeData.UpdateRecord(Id, this.name);
        }


        [GeneratedAttribute(KeepComments=true)]
        protected override void OnDelete()
        {
            ReportColumnTypeData.DeleteRecord(Id);
        }

		#endregion

        // Injected
        #region Injected
        protected InstanceCredentials GetInstanceCredentials()
        {
            // The credentials field is NonSerialized, so after deserialization this returns null
            // until InitializeGraphInstance runs again.
            return instanceCredentials;
        }
        #endregion


        #region Constructors

        // Injected
        [NonSerialized]
        private InstanceCredentials instanceCredentials;
        /// <summary>
        /// Holds the composed implementation that IGraphInstance.Instance forwards to; only
        /// SetImplementation or InitializeGraphInstance replace it.
        /// </summary>
        IGraphInstance iGraphInstance;

        /// <summary>
        /// Returns the graph instance contained in this object.
        /// </summary>
        GraphInstance IGraphInstance.Instance
        {
            get { return iGraphInstance.Instance; }
        }

        /// <summary>
        /// Returns the graph instance contained in this object.
        /// </summary>
        [DebuggerNonUserCode]
        IGraphInstance IComposed<IGraphInstance>.GetImplementation(InstanceCredentials credentials)
        {
            // The implementation is handed out only to a caller holding this object's credentials.
            GetInstanceCredentials().AssertEquals(credentials);
            return iGraphInstance;
        }

        /// <summary>
        /// Sets the graph instance contained in this object.
        /// </summary>
        [DebuggerNonUserCode]
        void IComposed<IGraphInstance>.SetImplementation(InstanceCredentials credentials, IGraphInstance implementation)
        {
            // Replacing the implementation needs the same credentials check as reading it.
            GetInstanceCredentials().AssertEquals(credentials);
            iGraphInstance = implementation;
        }

        private void InitializeGraphInstance()
        {
            // Credentials are created first because the event args below read them through
            // GetInstanceCredentials.
            this.instanceCredentials = InstanceCredentials.MakeNew();
            iGraphInstance = (IGraphInstance)((ICompositionAspect)instanceAspect).CreateImplementationObject(new InstanceBoundLaosEventArgs(this) { InstanceCredentials = GetInstanceCredentials() });
        }

        /// <summary>
        /// Rebuilds both the credentials and the graph instance, so the old implementation is
        /// dropped.
        /// </summary>
        protected virtual void InitializeAspects()
        {
            InitializeGraphInstance();
            return;
        }
        #endregion

    }

    #endregion
}

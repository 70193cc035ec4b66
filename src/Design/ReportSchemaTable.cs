namespace OBSAVEL.Reporting.Design {
    /// <summary>
    /// Business object for one report schema table: a name, a table expression and an optional
    /// identity expression, persisted through ReportSchemaTableData, with its columns and
    /// parameters loaded as child lists.
    /// </summary>
    [System.Serializable()]
    [OBSAVEL.ComponentModel.InheritanceSchemeAttribute()]
    [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
    [OBSAVEL.ComponentModel.TypeIdAttribute()]
    [OBSAVEL.ComponentModel.ReadOnlyScopeAttribute()]
    public class ReportSchemaTable : OBSAVEL.ComponentModel.GuidBusinessObject {
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        private string name;
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        private string tableExpression;
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        private string identityExpression;
        
        /// <summary>
        /// Marked non-serialized so the lazy reference is not carried across serialization;
        /// OnDeserialization rebuilds it afterwards.
        /// </summary>
        [System.NonSerializedAttribute()]
        private OBSAVEL.ComponentModel.BusinessObject.Reference<ReportSchemaTableParameterList> parameters;
        
        /// <summary>
        /// Returns false for every argument, including null, so no table is ever reported as a
        /// substitute for another.
        /// </summary>
        internal bool CanSubstituteFor(ReportSchemaTable anotherTable) {
            return false;
        }
        
        /// <summary>
        /// The column list is built at field initialisation with a loader tied to
        /// ReportSchemaColumnData.GetRecordsBySchemaTable. Unlike parameters, this field is not
        /// marked non-serialized, so it goes along with the object when serialized.
        /// </summary>
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        private ReportSchemaColumnList columns = new ReportSchemaColumnList(new OBSAVEL.ComponentModel.BusinessObject.ListLoader(OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData.GetRecordsBySchemaTable), "Table");
        
        /// <summary>
        /// Both constructors create the same parameters reference, so the parameter list is not
        /// read until Parameters is first accessed.
        /// </summary>
        public ReportSchemaTable() : 
                base() {
            this.parameters = OBSAVEL.ComponentModel.BusinessObject.CreateListReference<ReportSchemaTableParameterList>(new OBSAVEL.ComponentModel.CachedDataLoader(this.LoadParameters));
        }
        
        public ReportSchemaTable(System.Guid id) : 
                base(id) {
            this.parameters = OBSAVEL.ComponentModel.BusinessObject.CreateListReference<ReportSchemaTableParameterList>(new OBSAVEL.ComponentModel.CachedDataLoader(this.LoadParameters));
        }
        
        public override OBSAVEL.ComponentModel.Permission CanView {
            get {
                // Passes the current thread principal as an IUser; the "as" cast yields null when
                // the principal is not an IUser.
                return this.CanUserView((System.Threading.Thread.CurrentPrincipal as OBSAVEL.Security.Authentication.IUser));
            }
        }
        
        public virtual OBSAVEL.ComponentModel.Permission CanUserView(OBSAVEL.Security.Authentication.IUser user) {
            // Returns Grant for any user, null included; overriding types can narrow this, and
            // CanView follows whatever they return.
            return OBSAVEL.ComponentModel.Permission.Grant;
        }
        
        [OBSAVEL.ComponentModel.RequiredAttribute()]
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        [OBSAVEL.ComponentModel.LengthAttribute(50)]
        public string Name {
            get {
                // OnPropertyGet runs before the field is read, in this getter and in every other
                // property getter here.
                this.OnPropertyGet();
                return this.name;
            }
            set {
                // The incoming value goes through OnPropertySet under the property name, and
                // whatever that returns, cast to string, is what gets stored.
                this.name = ((string)(this.OnPropertySet("Name", value)));
            }
        }
        
        [OBSAVEL.ComponentModel.RequiredAttribute()]
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        [OBSAVEL.ComponentModel.LengthAttribute(500)]
        public string TableExpression {
            get {
                this.OnPropertyGet();
                return this.tableExpression;
            }
            set {
                this.tableExpression = ((string)(this.OnPropertySet("TableExpression", value)));
            }
        }
        
        /// <summary>
        /// The report argument is not used here and the stored TableExpression comes back
        /// unchanged; overriding types can derive the expression from the report.
        /// </summary>
        public virtual string GetTableExpression(Report report) {
            return TableExpression;
        }
        
        [OBSAVEL.ComponentModel.LengthAttribute(50)]
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        public string IdentityExpression {
            get {
                this.OnPropertyGet();
                return this.identityExpression;
            }
            set {
                this.identityExpression = ((string)(this.OnPropertySet("IdentityExpression", value)));
            }
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        public ReportSchemaColumnList Columns {
            get {
                this.OnPropertyGet();
                return this.columns;
            }
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        public ReportSchemaTableParameterList Parameters {
            get {
                this.OnPropertyGet();
                // Reading Object on the reference triggers LoadParameters through the cached
                // loader.
                return this.parameters.Object;
            }
        }
        
        private System.Data.IDataReader LoadParameters() {
            // A new object has no stored row to key on, so null is returned instead of a reader.
            if (this.IsNew) {
                return null;
            }
            // The data method takes an array of ids, so the single Id is wrapped, for example { Id
            // } for one table.
            System.Guid[] id = new System.Guid[] {
                    this.Id};
            return OBSAVEL.Reporting.Design.Data.ReportSchemaTableParameterData.GetRecordsBySchemaTable(id);
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction {
            get {
                // Insert, update and delete all run under the ReportSchemaTableData transaction
                // provider.
                return OBSAVEL.Reporting.Design.Data.ReportSchemaTableData.Transaction;
            }
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        public static ReportSchemaTable GetInstance(string id) {
            // The string id is passed as is, while the Guid overload wraps its id in a one-element
            // object array.
            return ((ReportSchemaTable)(OBSAVEL.ComponentModel.BusinessObject.GetInstance(typeof(ReportSchemaTable), id)));
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        public static ReportSchemaTable GetInstance(System.Guid id) {
            return ((ReportSchemaTable)(OBSAVEL.ComponentModel.BusinessObject.GetInstance(typeof(ReportSchemaTable), new object[] {
                            id})));
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override void OnInit(System.Data.IDataRecord data) {
            // Columns are looked up by name, so the column order in the reader does not matter.
            // GetString is used for all three, including identityExpression, which is not marked
            // Required.
            this.name = data.GetString(data.GetOrdinal("name"));
            this.tableExpression = data.GetString(data.GetOrdinal("tableExpression"));
            this.identityExpression = data.GetString(data.GetOrdinal("identityExpression"));
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override System.Data.IDataReader GetData(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids) {
            return OBSAVEL.Reporting.Design.Data.ReportSchemaTableData.GetRecords(ids);
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override void OnInsert() {
            // The key returned by the insert becomes this object's Id, which later updates,
            // deletes and parameter loads use.
            this.Id = OBSAVEL.Reporting.Design.Data.ReportSchemaTableData.InsertRecord(this.name, this.tableExpression, this.identityExpression);
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override void OnUpdate() {
            OBSAVEL.Reporting.Design.Data.ReportSchemaTableData.UpdateRecord(this.Id, this.name, this.tableExpression, this.identityExpression);
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override void OnDelete() {
            OBSAVEL.Reporting.Design.Data.ReportSchemaTableData.DeleteRecord(this.Id);
        }
        
        protected override void OnDeserialization() {
            // The check is needed because the non-serialized reference comes back null after
            // deserialization, and Parameters would then fail on the null reference.
            if ((this.parameters == null)) {
                this.parameters = OBSAVEL.ComponentModel.BusinessObject.CreateListReference<ReportSchemaTableParameterList>(new OBSAVEL.ComponentModel.CachedDataLoader(this.LoadParameters));
            }
        }
    }
}

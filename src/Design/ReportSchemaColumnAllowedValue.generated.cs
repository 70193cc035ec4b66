/*
 * Holds one allowed value of a report schema column as a Guid-keyed business object: a name, a
 * value string, a dynamic flag and the owning ReportSchemaColumn. Property accessors go through
 * the base class's OnPropertyGet and OnPropertySet. Loading, insert, update and delete are passed
 * to the static methods of ReportSchemaColumnAllowedValueData, which run stored procedures on the
 * shared data-layer instance. OnInit fills the fields from a data record, and OnInsert takes the
 * database-assigned Guid as this object's Id.
 */
#pragma warning disable

namespace OBSAVEL.Reporting.Design
{
    
    
    /// <summary>
    /// This type represents a single record or instance of the ReportSchemaColumnAllowedValue business object.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::OBSAVEL.ComponentModel.ReadOnlyScopeAttribute()]
    [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
    public class ReportSchemaColumnAllowedValue : global::OBSAVEL.ComponentModel.GuidBusinessObject
    {
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        private string name;
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        private global::OBSAVEL.Reporting.Design.ReportSchemaColumn schemaColumn;
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        private string value;
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        private bool isDynamic;
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaColumnAllowedValue()
        {
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public ReportSchemaColumnAllowedValue(global::System.Guid id) : 
                base(id)
        {
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public bool IsDynamic
        {
            get
            {
                this.OnPropertyGet();
                return this.isDynamic;
            }
            set
            {
                // The field stores whatever OnPropertySet returns, cast back to bool, not
                // necessarily the incoming value. Name, SchemaColumn and Value follow the same
                // pattern with their own casts.
                this.isDynamic = ((bool)(this.OnPropertySet("IsDynamic", ((object)(value)))));
            }
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public string Name
        {
            get
            {
                this.OnPropertyGet();
                return this.name;
            }
            set
            {
                this.name = ((string)(this.OnPropertySet("Name", ((object)(value)))));
            }
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public global::OBSAVEL.Reporting.Design.ReportSchemaColumn SchemaColumn
        {
            get
            {
                this.OnPropertyGet();
                return this.schemaColumn;
            }
            set
            {
                this.schemaColumn = ((global::OBSAVEL.Reporting.Design.ReportSchemaColumn)(this.OnPropertySet("SchemaColumn", ((object)(value)))));
            }
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public string Value
        {
            get
            {
                this.OnPropertyGet();
                return this.value;
            }
            set
            {
                this.value = ((string)(this.OnPropertySet("Value", ((object)(value)))));
            }
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        protected override global::OBSAVEL.ComponentModel.ITransactionProvider Transaction
        {
            get
            {
                // Returns the transaction provider of the data class's single static instance, so
                // every record of this type shares that provider.
                return global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.Transaction;
            }
        }
        
        /// <summary>
        /// Both GetInstance overloads go through BusinessObject.GetInstance for this type. One
        /// passes the id as a string and the other as a boxed Guid, and each casts the result to
        /// this type.
        /// </summary>
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static global::OBSAVEL.Reporting.Design.ReportSchemaColumnAllowedValue GetInstance(string id)
        {
            return ((global::OBSAVEL.Reporting.Design.ReportSchemaColumnAllowedValue)(global::OBSAVEL.ComponentModel.BusinessObject.GetInstance(typeof(global::OBSAVEL.Reporting.Design.ReportSchemaColumnAllowedValue), id)));
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        public static global::OBSAVEL.Reporting.Design.ReportSchemaColumnAllowedValue GetInstance(global::System.Guid id)
        {
            return ((global::OBSAVEL.Reporting.Design.ReportSchemaColumnAllowedValue)(global::OBSAVEL.ComponentModel.BusinessObject.GetInstance(typeof(global::OBSAVEL.Reporting.Design.ReportSchemaColumnAllowedValue), ((object)(id)))));
        }
        
        /// <summary>
        /// Returns Name, so a record whose name was never set prints as null rather than as its
        /// type name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        protected override global::System.Data.IDataReader GetData(global::OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
        {
            // Loads a batch of records by id through the GetRecords overload that takes an
            // IdentifierList.
            return global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.GetRecords(ids);
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        protected override void OnDelete()
        {
            // Removes the database row keyed by the current Id.
            global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.DeleteRecord(base.Id);
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        protected override void OnInit(global::System.Data.IDataRecord data)
        {
            // Fields are set directly, bypassing OnPropertySet. GetString and GetBoolean throw on
            // DBNull, so the name, value and isDynamic columns must be non-null in the result set.
            this.name = data.GetString(data.GetOrdinal("name"));
            this.value = data.GetString(data.GetOrdinal("value"));
            this.isDynamic = data.GetBoolean(data.GetOrdinal("isDynamic"));
            // The owning column is resolved from its stored Guid through
            // ReportSchemaColumn.GetInstance rather than being built from this record.
            this.schemaColumn = global::OBSAVEL.Reporting.Design.ReportSchemaColumn.GetInstance(data.GetGuid(data.GetOrdinal("schemaColumn")));
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        protected override void OnInsert()
        {
            // A null SchemaColumn is sent as DataConverter.GuidNull instead of throwing. The data
            // layer sends name and value as ANSI strings of size 100, and the Guid returned by the
            // insert becomes this object's Id.
            base.Id = global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.InsertRecord(this.schemaColumn == null ? global::OBSAVEL.ComponentModel.DataConverter.GuidNull : this.schemaColumn.Id, this.name, this.value, this.isDynamic);
        }
        
        [global::OBSAVEL.ComponentModel.GeneratedAttribute()]
        protected override void OnUpdate()
        {
            // Sends the same fields as OnInsert, keyed by the existing Id, with the same GuidNull
            // substitution for a missing schema column.
            global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnAllowedValueData.UpdateRecord(base.Id, this.schemaColumn == null ? global::OBSAVEL.ComponentModel.DataConverter.GuidNull : this.schemaColumn.Id, this.name, this.value, this.isDynamic);
        }
    }
}
#pragma warning restore

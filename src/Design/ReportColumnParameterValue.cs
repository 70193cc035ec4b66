/*
 * Holds one stored parameter value for a report column, keeping it as a string expression and
 * exposing it as a typed value through the dynamic-property interface. ValueExpression is the only
 * persisted form of the value. Value and the IDynamicPropertyInfo members convert to and from that
 * string using the parameter's column: its allowed-value list when it has one, otherwise its data
 * type's converter. DisplayExpression holds a readable form of the string and is refreshed
 * whenever ValueExpression changes. Loading, inserting, updating and deleting go through
 * ReportColumnParameterValueData, with Column and Parameter stored as their Guid ids.
 */
namespace OBSAVEL.Reporting.Design {
    [System.SerializableAttribute()]
    [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
    public class ReportColumnParameterValue : OBSAVEL.ComponentModel.GuidBusinessObject, OBSAVEL.ComponentModel.IDynamicPropertyInfo {
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        private string valueExpression;
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        private ReportColumn column;
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        private ReportSchemaTableParameter parameter;
        
        /// <summary>
        /// Cached readable form of valueExpression. Null means it has not been computed yet, so the
        /// DisplayExpression getter fills it on first read.
        /// </summary>
        private string displayExpression;
        
        /// <summary>
        /// Runs when ValueExpression is modified and applies the same lookup as the property
        /// setter. For example, if the column has allowed values and the expression is a key whose
        /// entry has Name "Active", the display becomes "Active". Otherwise it is the raw
        /// expression.
        /// </summary>
        private static readonly ExoRule.Rule<ReportColumnParameterValue> UpdateDisplayExpression = new ExoRule.Rule<ReportColumnParameterValue>(ExoRule.RuleInvocationType.OnModify, new string[] { "ValueExpression" }, delegate (ReportColumnParameterValue parameterValue)
        {
            // Reads Parameter.Column, so Parameter must already be set. A value that
            // DataConverter.IsNull reports as null skips the allowed-value lookup and passes
            // through unchanged.
            parameterValue.DisplayExpression = ((parameterValue.Parameter.Column.HasAllowedValues && !OBSAVEL.ComponentModel.DataConverter.IsNull(parameterValue.ValueExpression)) 
                        && (parameterValue.Parameter.Column.AllowedValues[parameterValue.ValueExpression] != null)) ? parameterValue.Parameter.Column.AllowedValues[parameterValue.ValueExpression].Name : parameterValue.ValueExpression;
        });
        
        private ReportColumnParameterValue() {
        }
        
        /// <summary>
        /// Column stays null here, so OnInsert writes GuidNull for it, and Description cannot be
        /// read until Column is assigned.
        /// </summary>
        public ReportColumnParameterValue(ReportSchemaTableParameter parameter) {
            this.Parameter = parameter;
        }
        
        public ReportColumnParameterValue(ReportColumn column, ReportSchemaTableParameter parameter) {
            this.Column = column;
            this.Parameter = parameter;
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        public ReportColumnParameterValue(System.Guid id) : 
                base(id) {
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        [OBSAVEL.ComponentModel.RequiredIfAttribute("IsRequired")]
        [OBSAVEL.ComponentModel.ListValuesAttribute("Parameter.Column.AllowedValues")]
        [OBSAVEL.ComponentModel.LengthAttribute(100)]
        public string ValueExpression {
            get {
                this.OnPropertyGet();
                return this.valueExpression;
            }
            set {
                // Assigning the current value again is a no-op: OnPropertySet is not called and
                // DisplayExpression is not recomputed.
                if (this.valueExpression != value) {
                    // Stores whatever OnPropertySet returns, which may differ from the value
                    // passed in.
                    this.valueExpression = ((string)(this.OnPropertySet("ValueExpression", value)));
                    // Recomputes from the stored field so the display matches what was kept. This
                    // needs Parameter to be assigned before ValueExpression is set.
                    this.DisplayExpression = ((this.Parameter.Column.HasAllowedValues 
                                && !OBSAVEL.ComponentModel.DataConverter.IsNull(this.valueExpression)) 
                                && (this.Parameter.Column.AllowedValues[this.valueExpression] != null)) ? this.Parameter.Column.AllowedValues[this.valueExpression].Name : this.valueExpression;
                }
            }
        }
        
        /// <summary>
        /// Feeds the RequiredIf rule on ValueExpression, so whether a value is required follows the
        /// parameter's own setting.
        /// </summary>
        public bool IsRequired {
            get {
                return this.Parameter.IsRequired;
            }
        }
        
        public string Description {
            get {
                return this.Column.Description;
            }
        }
        
        public string DisplayExpression {
            get {
                // After OnInit the cache is null, so the first read builds it. If the result is
                // itself null, because valueExpression is null and no lookup applies, it is
                // rebuilt on every read.
                if ((this.displayExpression == null)) {
                    this.displayExpression = ((this.Parameter.Column.HasAllowedValues 
                                && !OBSAVEL.ComponentModel.DataConverter.IsNull(this.valueExpression)) 
                                && (this.Parameter.Column.AllowedValues[this.valueExpression] != null)) ? this.Parameter.Column.AllowedValues[this.valueExpression].Name : this.valueExpression;
                }
                return this.displayExpression;
            }
            // An explicit value sticks only until ValueExpression next changes, because that
            // overwrites it.
            set {
                this.displayExpression = value;
            }
        }
        
        public object Value {
            get {
                // Turns the stored string back into a typed object through ConvertFromString, so
                // reads depend on the column's current allowed values or data type.
                return ((OBSAVEL.ComponentModel.IDynamicPropertyInfo)(this)).ConvertFromString(this.ValueExpression);
            }
            set {
                // With allowed values, assigning a ReportSchemaAllowedValue stores its Id, and
                // assigning null stores an empty string. The change then passes through the
                // ValueExpression setter.
                this.ValueExpression = ((OBSAVEL.ComponentModel.IDynamicPropertyInfo)(this)).ConvertToString(value);
            }
        }
        
        [OBSAVEL.ComponentModel.OwnerAttribute()]
        public ReportColumn Column {
            get {
                this.OnPropertyGet();
                return this.column;
            }
            set {
                // Unlike ValueExpression, this setter has no equality check, so OnPropertySet runs
                // on every assignment.
                this.column = ((ReportColumn)(this.OnPropertySet("Column", value)));
            }
        }
        
        [OBSAVEL.ComponentModel.OwnerAttribute()]
        public ReportSchemaTableParameter Parameter {
            get {
                this.OnPropertyGet();
                return this.parameter;
            }
            set {
                this.parameter = ((ReportSchemaTableParameter)(this.OnPropertySet("Parameter", value)));
            }
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction {
            get {
                return OBSAVEL.Reporting.Design.Data.ReportColumnParameterValueData.Transaction;
            }
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        public static new ReportColumnParameterValue GetInstance(string id) {
            return ((ReportColumnParameterValue)(OBSAVEL.ComponentModel.BusinessObject.GetInstance(typeof(ReportColumnParameterValue), id)));
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        public static ReportColumnParameterValue GetInstance(System.Guid id) {
            return ((ReportColumnParameterValue)(OBSAVEL.ComponentModel.BusinessObject.GetInstance(typeof(ReportColumnParameterValue), new object[] {
                        id})));
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override void OnInit(System.Data.IDataRecord data) {
            // Fills fields directly, bypassing the property setters, so DisplayExpression is not
            // computed during load. The referenced column and parameter are resolved from their
            // stored Guids.
            this.valueExpression = data.GetString(data.GetOrdinal("valueExpression"));
            this.column = ReportColumn.GetInstance(data.GetGuid(data.GetOrdinal("reportColumn")));
            this.parameter = ReportSchemaTableParameter.GetInstance(data.GetGuid(data.GetOrdinal("schemaTableParameter")));
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override System.Data.IDataReader GetData(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids) {
            return OBSAVEL.Reporting.Design.Data.ReportColumnParameterValueData.GetRecords(ids);
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override void OnInsert() {
            // The data layer returns the new record's id, which becomes this object's Id. Missing
            // references are written as GuidNull.
            this.Id = OBSAVEL.Reporting.Design.Data.ReportColumnParameterValueData.InsertRecord(this.valueExpression, ((this.column == null) ? OBSAVEL.ComponentModel.DataConverter.GuidNull : this.column.Id), ((this.parameter == null) ? OBSAVEL.ComponentModel.DataConverter.GuidNull : this.parameter.Id));
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override void OnUpdate() {
            // Writes the same three values as OnInsert against the existing Id.
            OBSAVEL.Reporting.Design.Data.ReportColumnParameterValueData.UpdateRecord(this.Id, this.valueExpression, ((this.column == null) ? OBSAVEL.ComponentModel.DataConverter.GuidNull : this.column.Id), ((this.parameter == null) ? OBSAVEL.ComponentModel.DataConverter.GuidNull : this.parameter.Id));
        }
        
        [OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments=true)]
        protected override void OnDelete() {
            OBSAVEL.Reporting.Design.Data.ReportColumnParameterValueData.DeleteRecord(this.Id);
        }
        
        bool OBSAVEL.ComponentModel.IDynamicPropertyInfo.IsReadOnly {
            get {
                return false;
            }
        }
        
        System.Collections.IList OBSAVEL.ComponentModel.IDynamicPropertyInfo.GetValidValues(object instance) {
            // Ignores the instance argument and always returns the parameter column's
            // allowed-value list.
            return this.Parameter.Column.AllowedValues;
        }
        
        System.Collections.IList OBSAVEL.ComponentModel.IDynamicPropertyInfo.GetValues(object instance) {
            // Only single values are supported, so this member always throws.
            throw new System.NotSupportedException("ReportColumnParameterValue does not support multi-valued parameters.");
        }
        
        object OBSAVEL.ComponentModel.IDynamicPropertyInfo.GetValue(object instance) {
            return this.Value;
        }
        
        void OBSAVEL.ComponentModel.IDynamicPropertyInfo.SetValue(object instance, object value) {
            this.Value = value;
        }
        
        System.Type OBSAVEL.ComponentModel.IDynamicPropertyInfo.PropertyType {
            get {
                // The reported type matches what ConvertFromString returns: an allowed-value
                // object when a list exists, otherwise the column's data type.
                if (this.Parameter.Column.HasAllowedValues) {
                    return typeof(ReportSchemaAllowedValue);
                }
                else {
                    return this.Parameter.Column.DataType.Type;
                }
            }
        }
        
        System.Attribute[] OBSAVEL.ComponentModel.IDynamicPropertyInfo.Attributes {
            get {
                // Always adds the label. It adds Required and Format only when they apply, so a
                // required parameter with a formatter yields three attributes.
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                list.Add(new OBSAVEL.ComponentModel.LabelAttribute(this.Parameter.Name));
                if (this.Parameter.IsRequired) list.Add(new OBSAVEL.ComponentModel.RequiredAttribute());
                if (this.Parameter.Column.DataType.Formatter != null) list.Add(new OBSAVEL.ComponentModel.FormatAttribute(this.Parameter.Column.DataType.Formatter));
                return ((System.Attribute[])(list.ToArray(typeof(System.Attribute))));
            }
        }
        
        string OBSAVEL.ComponentModel.IDynamicPropertyInfo.Name {
            get {
                return this.Parameter.Name;
            }
        }
        
        System.Type OBSAVEL.ComponentModel.IDynamicPropertyInfo.ComponentType {
            get {
                // Reports ReportColumn as the owning type, whatever instance is passed elsewhere.
                return typeof(ReportColumn);
            }
        }
        
        string OBSAVEL.ComponentModel.IDynamicPropertyInfo.ConvertToString(object value) {
            // Null-like input becomes an empty string before any type-specific conversion is
            // tried.
            if (OBSAVEL.ComponentModel.DataConverter.IsNull(value)) {
                return "";
            }
            else if (this.Parameter.Column.HasAllowedValues) {
                // The value must be a ReportSchemaAllowedValue or the cast throws. Its Id is the
                // string that ConvertFromString later uses as the lookup key.
                return ((ReportSchemaAllowedValue)(value)).Id;
            }
            else {
                return this.Parameter.Column.DataType.Converter.ConvertToString(value);
            }
        }
        
        object OBSAVEL.ComponentModel.IDynamicPropertyInfo.ConvertFromString(string value) {
            if (this.Parameter.Column.HasAllowedValues) {
                // The null check applies only to allowed-value columns. Without allowed values,
                // even an empty string is handed to the data type's converter.
                if (OBSAVEL.ComponentModel.DataConverter.IsNull(value)) {
                    return null;
                }
                else {
                    // Uses the stored string as the key into AllowedValues, reversing
                    // ConvertToString, which wrote the allowed value's Id.
                    return this.Parameter.Column.AllowedValues[value];
                }
            }
            else {
                return this.Parameter.Column.DataType.Converter.ConvertFromString(value);
            }
        }
    }
}

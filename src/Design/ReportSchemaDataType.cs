/*
 * Describes one report data type: its configured type name, display format, SQL template and
 * editor control type names. It is filled from a data record by OnInit and written back through
 * the ReportSchemaDataTypeData insert, update and delete calls. The runtime Type, Formatter and
 * TypeConverter are resolved lazily from the stored strings and then cached. ToSql turns filter
 * values into SQL text. CreateEditor builds web controls for filter columns by reflection. The
 * formatter and converter caches are NonSerialized, so after deserialization they are null and get
 * rebuilt on first access.
 */
using System;
using OBSAVEL.ComponentModel;


namespace OBSAVEL.Reporting.Design {
	[Serializable()]
	[ GeneratedAttribute(KeepComments=true)]
	[ReadOnlyScope()]
	public class ReportSchemaDataType : BusinessObject {
		[ GeneratedAttribute(KeepComments=true)]
		private char id;
		[ GeneratedAttribute(KeepComments=true)]
		private string name;
		[ GeneratedAttribute(KeepComments=true)]
		private string typeName;
		[ GeneratedAttribute(KeepComments=true)]
		private string format;
		[ GeneratedAttribute(KeepComments=true)]
		private string sqlExpression;
		[ GeneratedAttribute(KeepComments=true)]
		private decimal defaultColumnWidth;
		[ GeneratedAttribute(KeepComments=true)]
		private string valueEditor;
		[ GeneratedAttribute(KeepComments=true)]
		private string optionEditor;
		[NonSerialized()] private OBSAVEL.ComponentModel.Formatter formatter;
		private System.Type type;
		[ GeneratedAttribute(KeepComments=true)]
		private ReportSchemaOperatorList operators = new ReportSchemaOperatorList(new ListLoader(OBSAVEL.Reporting.Design.Data.ReportSchemaOperatorData.GetRecordsForReportSchemaDataTypeOperatorAssociation), new ListPersister(OBSAVEL.Reporting.Design.Data.ReportSchemaOperatorData.InsertRecordsForReportSchemaDataTypeOperatorAssociation), new ListPersister(OBSAVEL.Reporting.Design.Data.ReportSchemaOperatorData.DeleteRecordsForReportSchemaDataTypeOperatorAssociation));
		[ GeneratedAttribute(KeepComments=true)]
		private ReportSchemaSummaryFunctionList summaryFunctions = new ReportSchemaSummaryFunctionList(new ListLoader(OBSAVEL.Reporting.Design.Data.ReportSchemaSummaryFunctionData.GetRecordsForReportSchemaDataTypeSummaryFunctionAssociation), new ListPersister(OBSAVEL.Reporting.Design.Data.ReportSchemaSummaryFunctionData.InsertRecordsForReportSchemaDataTypeSummaryFunctionAssociation), new ListPersister(OBSAVEL.Reporting.Design.Data.ReportSchemaSummaryFunctionData.DeleteRecordsForReportSchemaDataTypeSummaryFunctionAssociation));

		public OBSAVEL.ComponentModel.Formatter Formatter {
			get {
				// While Format is null nothing is cached, so the getter returns null and checks
				// again on each call.
				if ((this.formatter == null) && (this.Format != null))
					this.formatter = OBSAVEL.ComponentModel.Formatter.GetFormatter(this.Format);
				return this.formatter;
			}
		}

		public bool IsNumeric {
			get {
				// Only exact int or decimal counts. For example, a TypeName that resolves to
				// System.Double gives false.
				return (this.Type == typeof(int)) || (this.Type == typeof(decimal));
			}
		}

		public System.Type Type {
			get {
				// Type.GetType returns null for a name it cannot resolve. The null is not cached,
				// so each call tries again.
				if (this.type == null)
					this.type = System.Type.GetType(this.TypeName);
				return this.type;
			}
		}

		[NonSerialized()] private System.ComponentModel.TypeConverter converter;

		public System.ComponentModel.TypeConverter Converter {
			get {
				if (this.converter == null) {
					// Reading Formatter here may build it from Format first. Which GetConverter
					// overload is used depends on whether that yields a formatter.
					if (this.Formatter == null)
						this.converter = OBSAVEL.ComponentModel.DataConverter.GetConverter(this.Type);
					else
						this.converter = OBSAVEL.ComponentModel.DataConverter.GetConverter(this.Type, this.Formatter);
				}
				return this.converter;
			}
		}

		public string ToSql(object value) {
			// Values that DataConverter.IsNull accepts become the bare SQL keyword null, with no
			// quoting or template.
			if (OBSAVEL.ComponentModel.DataConverter.IsNull(value))
				return "null";
			else if (this.SqlExpression != null)
				return string.Format(this.SqlExpression, value is string ? ((string) value).Replace("'", "''") : value);
			else
				return value.ToString();
		}

		private System.Reflection.ConstructorInfo valueEditorConstructor;
		private System.Reflection.ConstructorInfo optionEditorConstructor;

		public System.Web.UI.Control CreateEditor(ReportFilterColumn filter) {
			// Columns with allowed values get the OptionEditor control, and all others get the
			// ValueEditor. Each editor type must have a public constructor taking a
			// ReportFilterColumn. That constructor is looked up once and reused, but every call
			// creates a new control.
			if (filter.Column.HasAllowedValues) {
				if (this.optionEditorConstructor == null)
					this.optionEditorConstructor = System.Type.GetType(this.OptionEditor).GetConstructor(new System.Type[] {typeof(ReportFilterColumn)});
				return (System.Web.UI.Control) this.optionEditorConstructor.Invoke(new object[] {filter});
			} else { 
				if (this.valueEditorConstructor == null)
					this.valueEditorConstructor = System.Type.GetType(this.ValueEditor).GetConstructor(new System.Type[] {typeof(ReportFilterColumn)});
				return (System.Web.UI.Control) this.valueEditorConstructor.Invoke(new object[] {filter});
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		public ReportSchemaDataType () : base() {
		}
		[ GeneratedAttribute(KeepComments=true)]
		public ReportSchemaDataType (char id) : base() {
			// The id is set before Register() is called.
			this.id = id;
			Register();
		}

		[ GeneratedAttribute(KeepComments=true)]
		[Id()]
		[Required()]
		public char Id {
			get {
				return this.id;
			}
			// Unlike the persisted properties below, Id bypasses OnPropertyGet and OnPropertySet.
			set {
				this.id = value;
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		[Required()]
		[Length(20)]
		public string Name {
			get {
				OnPropertyGet();
				return this.name;
			}
			set {
				// The stored value is whatever OnPropertySet returns, cast back to the property
				// type.
				this.name = (string) OnPropertySet("Name", value);
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		[Length(50)]
		public string TypeName {
			get {
				OnPropertyGet();
				return this.typeName;
			}
			set {
				this.typeName = (string) OnPropertySet("TypeName", value);
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		[Length(20)]
		public string Format {
			get {
				OnPropertyGet();
				return this.format;
			}
			set {
				this.format = (string) OnPropertySet("Format", value);
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		[Length(50)]
		public string SqlExpression {
			get {
				OnPropertyGet();
				return this.sqlExpression;
			}
			set {
				this.sqlExpression = (string) OnPropertySet("SqlExpression", value);
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		[Required()]
		public decimal DefaultColumnWidth {
			get {
				OnPropertyGet();
				return this.defaultColumnWidth;
			}
			set {
				this.defaultColumnWidth = (decimal) OnPropertySet("DefaultColumnWidth", value);
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		[Length(200)]
		public string ValueEditor {
			get {
				OnPropertyGet();
				return this.valueEditor;
			}
			set {
				this.valueEditor = (string) OnPropertySet("ValueEditor", value);
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		[Length(200)]
		public string OptionEditor {
			get {
				OnPropertyGet();
				return this.optionEditor;
			}
			set {
				this.optionEditor = (string) OnPropertySet("OptionEditor", value);
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		public ReportSchemaOperatorList Operators {
			get {
				OnPropertyGet();
				return this.operators;
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		public ReportSchemaSummaryFunctionList SummaryFunctions {
			get {
				OnPropertyGet();
				return this.summaryFunctions;
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		protected override ITransactionProvider Transaction {
			get {
				// Transactions come from the data-access class that owns this type's records.
				return OBSAVEL.Reporting.Design.Data.ReportSchemaDataTypeData.Transaction;
			}
		}
		[ GeneratedAttribute(KeepComments=true)]
		private string controlName;

		[ GeneratedAttribute(KeepComments=true)]
		public string ControlName {
			get {
				return this.controlName;
			}
			set {
				this.controlName = value;
			}
		}

		[ GeneratedAttribute(KeepComments=true)]
		public static ReportSchemaDataType GetInstance (string id) {
			// The string overload passes the id straight through, while the char overload wraps it
			// in an object array.
			return (ReportSchemaDataType) OBSAVEL.ComponentModel.BusinessObject.GetInstance(typeof(ReportSchemaDataType), id);
		}
		[ GeneratedAttribute(KeepComments=true)]
		public static ReportSchemaDataType GetInstance (char id) {
			return (ReportSchemaDataType) OBSAVEL.ComponentModel.BusinessObject.GetInstance(typeof(ReportSchemaDataType), new object[] {id});
		}

		[ GeneratedAttribute(KeepComments=true)]
		protected override void OnInit (System.Data.IDataRecord data) {
			// Columns are found by name, so their order in the reader does not matter. Operators
			// and SummaryFunctions are not read here and rely on their own loaders.
			name = data.GetString(data.GetOrdinal("name"));
			typeName = data.GetString(data.GetOrdinal("typeName"));
			format = data.GetString(data.GetOrdinal("format"));
			sqlExpression = data.GetString(data.GetOrdinal("sqlExpression"));
			defaultColumnWidth = data.GetDecimal(data.GetOrdinal("defaultColumnWidth"));
			valueEditor = data.GetString(data.GetOrdinal("valueEditor"));
			optionEditor = data.GetString(data.GetOrdinal("optionEditor"));
			controlName = data.GetString(data.GetOrdinal("controlName"));
		}

		[ GeneratedAttribute(KeepComments=true)]
		protected override System.Data.IDataReader GetData(IdentifierList ids) {
			return OBSAVEL.Reporting.Design.Data.ReportSchemaDataTypeData.GetRecords(ids);
		}

		[ GeneratedAttribute(KeepComments=true)]
		protected override void OnInsert () {
			// Id takes the value InsertRecord returns, so a key produced by the store replaces the
			// one given. The argument order (name, valueEditor, optionEditor, typeName…) must
			// match InsertRecord's parameters, not the field order.
			this.Id = OBSAVEL.Reporting.Design.Data.ReportSchemaDataTypeData.InsertRecord(this.Id, this.name, this.valueEditor, this.optionEditor, this.typeName, this.format, this.sqlExpression, this.defaultColumnWidth, this.controlName);
		}

		[ GeneratedAttribute(KeepComments=true)]
		protected override void OnUpdate () {
			// This uses the same argument order as the insert.
			OBSAVEL.Reporting.Design.Data.ReportSchemaDataTypeData.UpdateRecord(this.Id, this.name, this.valueEditor, this.optionEditor, this.typeName, this.format, this.sqlExpression, this.defaultColumnWidth, this.controlName);
		}

		[ GeneratedAttribute(KeepComments=true)]
		protected override void OnDelete () {
			// Only Id is passed. The association lists are not touched here.
			OBSAVEL.Reporting.Design.Data.ReportSchemaDataTypeData.DeleteRecord(Id);
		}
	}
}

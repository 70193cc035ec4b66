/*
 * Represents one report format record, keyed by a single character, with a name, a builder type
 * name, a template and a data source. OnInit loads the fields from a data record. The insert,
 * update and delete hooks save them through the static ReportFormatData methods, reading the
 * fields directly rather than through the properties. GetBuilder turns the Builder text into a
 * type and creates a report builder from it.
 */
namespace OBSAVEL.Reporting.Design
{
    using System;
    using System.Data;
    using OBSAVEL;
    using OBSAVEL.Reporting.Design.Data;
    using OBSAVEL.Util;
    using OBSAVEL.ComponentModel;
    using OBSAVEL.ComponentModel.Aop;
    using System.Web;
    using OBSAVEL.Web.UI;

	[Serializable]
	[Generated(KeepComments=true)]
	[ReadOnlyScope]


    public class ReportFormat : BusinessObject
    {
		[Generated(KeepComments=true)]
		private char id;

		/// <summary>
		/// Unlike the other properties, the id setter writes the field without calling
		/// OnPropertySet.
		/// </summary>
		[Id]
		[Generated(KeepComments=true)]
		[Required]


        public char Id
        {
            get { return id; }
            set { id = value; }
        }
		[Generated(KeepComments=true)]
		private string name;

		[Length(30)]
		[Generated(KeepComments=true)]
		[Required]


        public string Name
        {
            get { OnPropertyGet(); return name; }
            set { name = (string) OnPropertySet("Name", value); }
        }
		[Generated(KeepComments=true)]
		private string builder;

		[Length(200)]
		[Generated(KeepComments=true)]
		[Required]


        public string Builder
        {
            get { OnPropertyGet(); return builder; }
            set { builder = (string) OnPropertySet("Builder", value); }
        }
		[Generated(KeepComments=true)]
		private string template;

		[Generated(KeepComments=true)]
		[Length(200)]
		[Required]


        public string Template
        {
            // Returns a server file path rather than the stored value: the field goes through
            // Format.Url and then MapPath of the current request, so this getter needs an HTTP
            // request in progress, while saving uses the raw field.
            get { OnPropertyGet(); return HttpContext.Current.Request.MapPath(Format.Url(template)) ; }
            set { template = (string) OnPropertySet("Template", value); }
        }
		[Generated(KeepComments=true)]
		private string datasource;

		[Generated(KeepComments=true)]
		[Length(200)]
		[Required]


        public string Datasource
        {
            get { OnPropertyGet(); return datasource; }
            set { datasource = (string) OnPropertySet("Datasource", value); }
        }
		[Generated(KeepComments=true)]
		protected override ITransactionProvider Transaction
        {
            get { return ReportFormatData.Transaction; }
        }
		/// <summary>
		/// Cached per instance by GetBuilder, so later changes to Builder do not update it.
		/// </summary>
		private System.Type builderType;

		public IReportBuilder GetBuilder()
		{
			// Builder must hold a type name that Type.GetType can resolve; Type.GetType returns
			// null when it cannot.
			if (builderType == null)
				builderType = Type.GetType(Builder);

			// A new builder object is created on every call; only the type lookup is cached.
			return (IReportBuilder) ReflectionUtil.CreateObject(builderType);
		}
		[Generated(KeepComments=true)]
		public ReportFormat ()
		{
		}
		[Generated(KeepComments=true)]
		public ReportFormat (char id)
        {
            this.id = id;
            Register();
        }
		[Generated(KeepComments=true)]
		public static ReportFormat GetInstance (string id)
        {
            return (ReportFormat) BusinessObject.GetInstance(typeof(ReportFormat), id);
        }
		[Generated(KeepComments=true)]
		public static ReportFormat GetInstance (char id)
        {
            // Wraps the id in an object array as the key values, while the string overload passes
            // its id directly.
            return (ReportFormat) BusinessObject.GetInstance(typeof(ReportFormat), new object[] { id });
        }
		[Generated(KeepComments=true)]
		protected override void OnInit (IDataRecord data)
        {
            // Columns are read by name, so the record must contain name, builder, template and
            // datasource; the id is not read here.
            this.name = data.GetString(data.GetOrdinal("name"));
            this.builder = data.GetString(data.GetOrdinal("builder"));
            this.template = data.GetString(data.GetOrdinal("template"));
            this.datasource = data.GetString(data.GetOrdinal("datasource"));
        }
		[Generated(KeepComments=true)]
		protected override IDataReader GetData (OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
        {
            return ReportFormatData.GetRecords(ids);
        }
		[Generated(KeepComments=true)]
		protected override void OnInsert ()
        {
            // The id returned by the insert procedure replaces the one passed in, going through
            // the Id setter.
            Id = ReportFormatData.InsertRecord(Id, name, builder, template, datasource);
        }
		[Generated(KeepComments=true)]
		protected override void OnUpdate ()
        {
            ReportFormatData.UpdateRecord(Id, name, builder, template, datasource);
        }
		[Generated(KeepComments=true)]
		protected override void OnDelete ()
        {
            ReportFormatData.DeleteRecord(Id);
        }
		public override string ToString ()
		{
			// Reads through the Name property, so OnPropertyGet runs as for any other read.
			return Name;
		}
	}
}

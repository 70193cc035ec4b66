using System;
using System.Data;
using System.Diagnostics;
using OBSAVEL.ComponentModel;
using OBSAVEL.Exo;
using OBSAVEL.Reporting.Design.Data;
using OBSAVEL.Util;
using ExoGraph;
using ExoGraph.Injection;
using PostSharp.Laos;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Defines the definition of a report.
	/// </summary>
	/// <seealso href="Report.uml.png"/>
    /// <remarks>
    /// Details of a report include the title, path, description, type, and format.  A preview path is maintained as
    /// well.  This allows you to publish a report and give it a preview, and then only update the actual published
    /// report through the Publish method.
    /// </remarks>
    [Serializable]
    [TypeId]
    [InheritanceScheme]
	[Generated(KeepComments=true)]
	public class Report : GuidBusinessObject, ISerializationController, IGraphInstance, IComposed<IGraphInstance>
	{
        /// <summary></summary>
		[Generated(KeepComments=true)]
		private string title;
        /// <summary></summary>
		[Generated(KeepComments=true, KeepAttributes=true)]
        [ConstClone]
		private string path;
        /// <summary></summary>
		[Generated(KeepComments=true)]
		private string description;
        /// <summary></summary>
		[Generated(KeepComments=true)]
		private string query;
        /// <summary></summary>
		[Generated(KeepComments=true)]
		private ReportType type;
        /// <summary></summary>
		[Generated(KeepComments=true)]
		private ReportFormat format;

        /// <summary>
        /// The system path where the report is (or will be) stored.
        /// </summary>
        [Length(300)]
        public string Path
        {
            get
            {
                this.OnPropertyGet();
                return path;
            }
        }

        /// <summary>
        /// Assigns the value of Path to the given value.
        /// </summary>
        /// <param name="value">the new Path value</param>
        protected void SetPath(string value)
        {
            // Goes through OnPropertySet like the public setters. In this class only Publish, and
            // OnInit while loading, change path.
            path = (string)OnPropertySet("Path", value);
        }

        /// <summary>
        /// Gets the actual report definition that is published.
        /// </summary>
        /// <seealso cref="PreviewReport"/>
        [ConstClone]
        private IReport publishedReport;

        /// <summary>
        /// Gets the actual report definition that is published.
        /// </summary>
        /// <seealso cref="PreviewReport"/>
        public virtual IReport PublishedReport
        {
            get
            {
                // The definition is looked up once and cached. When Path is null, null is returned
                // and nothing is cached, so a later Publish still takes effect.
                if (publishedReport == null)
                {
                    // There is no published report path
                    if (Path == null) return null;
                    // Look at the published report, as this is stable
                    publishedReport = Format.GetBuilder().GetReport(Path);
                }
                return publishedReport;
            }
        }

        /// <summary>
        /// Gets or sets the path where the preview report is published.
        /// </summary>
        /// <seealso cref="Preview"/>
        public string PreviewPath
        {
            // PreviewPath bypasses OnPropertyGet/OnPropertySet and is not written by OnInsert or
            // OnUpdate, so it is never stored in the database.
            get { return previewPath; }
            set { previewPath = value; }
        }

        /// <summary>
        /// Gets the actual report definition that is being previewed.
        /// </summary>
        [ConstClone]
        private IReport previewReport;
        /// <summary>
        /// Gets the actual report definition that is being previewed.
        /// </summary>
        public virtual IReport PreviewReport
        {
            get
            {
                // Same caching rule as PublishedReport, keyed on previewPath. Preview(string)
                // clears the cache.
                if (previewReport == null)
                {
                    // There is no preview report path
                    if (previewPath == null) return null;
                    // Look for the preview report, as it may have changed
                    previewReport = Format.GetBuilder().GetReport(previewPath);
                }
                return previewReport;
            }
        }

        /// <summary>
        /// Tests to see if this report's title is unique.
        /// </summary>
        public bool HasUniqueTitle
        {
            // Passes this report's own Id, whereas the static IsUniqueTitle passes
            // DataConverter.GuidNull.
            get { return ReportData.IsUniqueTitle(Title, Id); }
        }

        /// <summary>
        /// Where to store the preview path that is being used.
        /// </summary>
        [ConstClone]
        private string previewPath;

        /// <summary></summary>
		public string Description
		{
			get
			{
				this.OnPropertyGet();
				return description;
			}
			set
			{
				description = (string)this.OnPropertySet("Description", value);
			}
		}

        // -------------------------------------------------------------------------
        // Report Parameters
        // -------------------------------------------------------------------------

		/// <summary>
		/// Retrieves the parameters that are specific to the published report.
		/// </summary>
		public ReportParameterList GetPublishedReportParameters() {
			// PublishedReport is null when Path is null, so this requires a report that has been
			// published.
			return PublishedReport.Parameters;
		}

		/// <summary>
		/// Retrieves the parameters that are specific to the preview report.
		/// </summary>
		public ReportParameterList GetPreviewReportParameters() {
			// PreviewReport is null until a preview path is set, so this requires a previous
			// Preview.
			return PreviewReport.Parameters;
		}


		// -------------------------------------------------------------------------
		// Preview and Saving
		// -------------------------------------------------------------------------

		/// <summary>
		/// Publishes this report into the report server.
        /// <pre>
        /// IF this report exists IR does NOT exist
        ///   THEN INSERT r INTO reports AND SET Report = r
        /// 
        /// IF this report exists IR exists with different data
        ///   UPDATE r IN reports
        ///   
        /// IF r is in the report server AND r does not exist
        ///   DELETE r FROM the report server
        ///   
        /// INSERT r INTO the report server with the given path
        /// </pre>
		/// </summary>
        /// <seealso cref="Preview"/>
		public virtual void Publish()
		{
            // The published path is the title under "~/". For example, the title "Sales" gives
            // "~/Sales". The Title format rejects '/', so a valid title always yields a single
            // path segment.
            Publish("~/" + Title);
		}

        /// <summary>
        /// Publishes this report into the report server.
        /// <pre>
        /// IF this report exists IR does NOT exist
        ///   THEN INSERT r INTO reports AND SET Report = r
        /// 
        /// IF this report exists IR exists with different data
        ///   UPDATE r IN reports
        ///   
        /// IF r is in the report server AND r does not exist
        ///   DELETE r FROM the report server
        ///   
        /// INSERT r INTO the report server with the given path
        /// </pre>
        /// </summary>
        /// <param name="path">where this report should be published</param>
        protected void Publish(string path)
        {
            // Path is assigned before publishing because the builder receives this report as well
            // as the path. The cached publishedReport is cleared afterwards so the next read of
            // PublishedReport loads the definition from the new path.
            this.SetPath(path);
            // Publish the report to the report server
            Format.GetBuilder().PublishReport(this, path);
            // Report the data definition that is published
            this.publishedReport = null;
        }

		/// <summary>
        /// Publishes this report into the report server, but does NOT alter the appearance of this report.
        /// <pre>
        /// IF r is in the report server AND r does not exist
        ///   DELETE r FROM the report server
        ///   
        /// INSERT r INTO the report server with a temporary name
        /// </pre>
		/// </summary>
        /// <seealso cref="Publish"/>
		public virtual void Preview()
		{
			// Always throws in this class. A derived class must override it to supply a preview
			// name and call Preview(string).
			throw new NotImplementedException("No application-defined preview path has been set.");
		}

		/// <summary>
		/// Publishes a temporary version of this report into the report server.
		/// </summary>
		/// <param name="tempName">a temporary name for the report preview</param>
		/// <seealso cref="Preview()"/>
		protected void Preview(string tempName)
		{
			// Publish the report to the report server
            this.PreviewPath = tempName;
			// PreviewPath is set first, and previewReport is cleared after publishing so
			// PreviewReport fetches the new preview rather than a stale cached one.
			Format.GetBuilder().PublishReport(this, tempName);
			// Report the data definition that is being previewed
			this.previewReport = null;
		}


        /// <summary>
		/// Saves a copy of this report under a new title.
		/// </summary>
		/// <param name="title">the title of the new report</param>
        /// <returns>the new report that was saved</returns>
        public virtual Report SaveAs(string title)
        {
            // Clone the report
            Context.ResetThreadScopeContext();
            // The thread scope context is reset before cloning. The child column lists are marked
            // Clone(IsNew=true), so their copies belong to the new report.
            Report report = (Report) this.Clone(true, true);
            // The new title is set before FixGraphInstance and CommitChanges, so the copy is saved
            // under its own title. This object keeps its title and its records.
            report.Title = title;
            BusinessObjectGraphTypeProvider.FixGraphInstance(report);

            // Save it to the database
            report.CommitChanges();
            return report;
        }


        // -------------------------------------------------------------------------
        // Static Accessors
        // -------------------------------------------------------------------------

        /// <summary>
        /// Tests to see if the given title is unique.
        /// </summary>
        /// <param name="title">the potential title</param>
        public static bool IsUniqueTitle(string title)
        {
            return ReportData.IsUniqueTitle(title, DataConverter.GuidNull);
        }

        /// <summary>
        /// Retrieves all report definitions.
        /// </summary>
        public static ReportList GetReports()
        {
            // The reader is disposed as soon as the using block ends, so ReportList has to read
            // every row inside its constructor.
            using (IDataReader dataReader = ReportData.GetAllRecords())
            {
                return new ReportList(dataReader);
            }
        }

        /// <summary>
        /// Retrieves all reports that are currently published.
        /// </summary>
        public static ReportList GetPublishedReports()
        {
            ReportList published = new ReportList();
            // Get all report definitions
            foreach (Report report in GetReports())
            {
                // Test to see if the published report exists
                try
                {
                    // Any failure while looking up a published report is swallowed, and that
                    // report is simply left out of the list. A report with a null Path is also
                    // left out. Each lookup caches the result on that report.
                    if (report.PublishedReport != null) published.Add(report);
                }
                catch
                {
                }
            }
            return published;
        }


		// -------------------------------------------------------------------------
		// Utility Functions
		// -------------------------------------------------------------------------

		/// <summary>
		/// Retrieves this report's data in a more readable format.
		/// </summary>
		public override string ToString()
		{
            // Title can be null on a report that has not been loaded or given a title.
            return Title;
		}


		// -------------------------------------------------------------------------
		// Internal Functions
		// -------------------------------------------------------------------------

		/// <summary>
		/// Invoked after this report's data has been initialized.
		/// </summary>
		/// <param name="data">this report's initialization data</param>
		protected override void OnInit(IDataRecord data)
		{
			// Fields are assigned directly rather than through the property setters, so loading
			// raises no property-set handling. GetString and GetChar throw on a DBNull column, so
			// every one of these columns must hold a value.
			this.title = data.GetString(data.GetOrdinal("title"));
			this.query = data.GetString(data.GetOrdinal("query"));
			this.description = data.GetString(data.GetOrdinal("description"));
			this.path = data.GetString(data.GetOrdinal("path"));
            // Type and format are stored as single-character codes and mapped back to their
            // instances here.
            this.type = ReportType.GetInstance(data.GetChar(data.GetOrdinal("type")));
            this.format = ReportFormat.GetInstance(data.GetChar(data.GetOrdinal("format")));
		}


		// ---------------------------------------------------------------------
		// Children
		// ---------------------------------------------------------------------


		/// <summary></summary>
		[Generated(KeepComments=true, KeepAttributes=true)]
		[Clone(IsNew=true, Fields=true)]
		private ReportSelectColumnList selectColumns = new ReportSelectColumnList(new ListLoader(ReportSelectColumnData.GetRecordsByReport), "Report"); 
        /// <summary></summary>
		[Generated(KeepComments=true, KeepAttributes=true)]
		[Clone(IsNew=true, Fields=true)]
		private ReportFilterColumnList filterColumns = new ReportFilterColumnList(new ListLoader(ReportFilterColumnData.GetRecordsByReport), "Report"); 
        /// <summary></summary>
		[Generated(KeepComments=true, KeepAttributes=true)]
		[Clone(IsNew=true, Fields=true)]
		private ReportParameterColumnList parameterColumns = new ReportParameterColumnList(new ListLoader(ReportParameterColumnData.GetRecordsByReport), "Report"); 
        /// <summary></summary>
		[Generated(KeepComments=true, KeepAttributes=true)]
		[Clone(IsNew=true, Fields=true)]
		private ReportGroupColumnList groupColumns = new ReportGroupColumnList(new ListLoader(ReportGroupColumnData.GetRecordsByReport), "Report"); 
        /// <summary></summary>
		[Generated(KeepComments=true, KeepAttributes=true)]
		[Clone(IsNew=true, Fields=true)]
		private ReportColumnGroupColumnList columnGroupColumns = new ReportColumnGroupColumnList(new ListLoader(ReportColumnGroupColumnData.GetRecordsByReport), "Report"); 
        /// <summary></summary>
		[Generated(KeepComments=true, KeepAttributes=true)]
		[Clone(IsNew=true, Fields=true)]
		private ReportOrderColumnList orderColumns = new ReportOrderColumnList(new ListLoader(ReportOrderColumnData.GetRecordsByReport), "Report"); 
		/// <summary>
        /// Where the report tables are kept.
        /// </summary>
        [ConstClone]
        internal ReportTableList tables;
        /// <summary>
        /// Where the report tables are created.
        /// </summary>
        [ConstClone]
        private ReportTableBuilder builder;


		/// <summary>
		/// Creates a new unattached report data instance.
		/// </summary>
        public Report()
        {
            // Injection is set up before the builder is given this object, so
            // IGraphInstance.Instance already works when the builder is created.
            InitializeInjection();
            CreateBuilder();
        }

        /// <summary>
        /// Creates a new report data instance with the given data identifier.
        /// </summary>
        public Report(Guid id) : base(id)
        {
            // Does the same setup as the parameterless constructor, for a report with a known Id.
            InitializeInjection();
            CreateBuilder();
        }


        private void CreateBuilder()
        {
            builder = new ReportTableBuilder(this);
        }


		/// <summary>
		/// A flag whether the report table's event hookup should be deferred to later.
		/// </summary>
		public bool DeferReportTableBuilderEventHookup
		{
			// True only for an existing record whose data has not yet been initialized.
			get { return !this.IsNew && !this.IsInitialized; }
		}

		/// <summary>
		/// Checks to see if the report table have been built
		/// </summary>
		internal bool ReportTablesBuilt
		{
			get { return (tables != null); }
		}


		/// <summary>
		/// Gets this report's tables as a list.
		/// </summary>
		public ReportTableList Tables
		{
			get
			{
				// Tables are built on first access. BuildTables has to fill the internal tables
				// field, or this returns null.
				if (tables == null) { Builder.BuildTables(); }
				return tables;
			}
            set
            {
                tables = value;
            }
		}


		/// <summary></summary>
		[Length(200)]
		[Format("text except for: ;?:@&=+$,\\*<>|/, and double quotes", "^[^/;\\?:@&=\\+\\$,\\\\\\*<>\\|\"]*[^\\. /;\\?:@&=\\+\\$,\\\\\\*<>\\|\"][^/;\\?:@&=\\+\\$,\\\\\\*<>\\|\"]*$")]
		[Required]
		public string Title
		{
			get
			{
				this.OnPropertyGet();
				return title;
			}
			set
			{
				title = (string)this.OnPropertySet("Title", value);
			}
		}

		/// <summary></summary>
		[Generated(KeepComments=true)]
		public string Query
		{
			get
			{
				this.OnPropertyGet();
				return query;
			}
			set
			{
				query = (string)this.OnPropertySet("Query", value);
			}
		}

		/// <summary>
		/// A lazyloaded member for <see cref="Builder"/>.
		/// </summary>
		private ReportTableBuilder Builder
		{
			get
			{
                if (builder == null) CreateBuilder();
				return builder;
			}
		}

		/// <summary></summary>
		[TypeId]
		[Generated(KeepComments=true)]
		public ReportType Type
		{
			get
			{
				this.OnPropertyGet();
				return type;
			}
			set
			{
				type = (ReportType)this.OnPropertySet("Type", value);
			}
		}

		/// <summary></summary>
		[Generated(KeepComments=true)]
		[Required]
		[ListValues("Type.Formats")]
		public ReportFormat Format
		{
			get
			{
				this.OnPropertyGet();
				return format;
			}
			set
			{
				format = (ReportFormat)this.OnPropertySet("Format", value);
			}
		}

		/// <remarks><seealso cref="ReportSelectColumn.Report"/></remarks>
		/// <seealso href="Report_selectColumns.uml.png"/>
		public ReportSelectColumnList SelectColumns
		{
			get
			{
				OnPropertyGet();
				return selectColumns;
			}
		}

		/// <remarks><seealso cref="ReportFilterColumn.Report"/></remarks>
		/// <seealso href="Report_filterColumns.uml.png"/>
		public ReportFilterColumnList FilterColumns
		{
			get
			{
				OnPropertyGet();
				return filterColumns;
			}
		}

		/// <remarks><seealso cref="ReportParameterColumn.Report"/></remarks>
		/// <seealso href="Report_parameterColumns.uml.png"/>
		public ReportParameterColumnList ParameterColumns
		{
			get
			{
				OnPropertyGet();
				return parameterColumns;
			}
		}

		/// <remarks><seealso cref="ReportGroupColumn.Report"/></remarks>
		/// <seealso href="Report_groupColumns.uml.png"/>
		public ReportGroupColumnList GroupColumns
		{
			get
			{
				OnPropertyGet();
				return groupColumns;
			}
		}

		/// <remarks><seealso cref="ReportColumnGroupColumn.Report"/></remarks>
		/// <seealso href="Report_columnGroupColumns.uml.png"/>
		public ReportColumnGroupColumnList ColumnGroupColumns
		{
			get
			{
				OnPropertyGet();
				return columnGroupColumns;
			}
		}

		/// <remarks><seealso cref="ReportOrderColumn.Report"/></remarks>
		/// <seealso href="Report_orderColumns.uml.png"/>
		public ReportOrderColumnList OrderColumns
		{
			get
			{
				OnPropertyGet();
				return orderColumns;
			}
		}

		/// <remarks><seealso cref="ReportSelectColumn.Report"/></remarks>
		/// <seealso href="Report_selectColumns.uml.png"/>
        internal ReportSelectColumnList SelectColumns_NoExoGraph()
        {
            // These accessors return the lists without the OnPropertyGet call made by the public
            // properties.
            return selectColumns;
        }

		/// <remarks><seealso cref="ReportFilterColumn.Report"/></remarks>
		/// <seealso href="Report_filterColumns.uml.png"/>
        internal ReportFilterColumnList FilterColumns_NoExoGraph()
        {
            return filterColumns;
        }

		/// <remarks><seealso cref="ReportParameterColumn.Report"/></remarks>
		/// <seealso href="Report_parameterColumns.uml.png"/>
        internal ReportParameterColumnList ParameterColumns_NoExoGraph()
        {
            return parameterColumns;
        }

		/// <remarks><seealso cref="ReportGroupColumn.Report"/></remarks>
		/// <seealso href="Report_groupColumns.uml.png"/>
        internal ReportGroupColumnList GroupColumns_NoExoGraph()
        {
            return groupColumns;
        }

		/// <remarks><seealso cref="ReportColumnGroupColumn.Report"/></remarks>
		/// <seealso href="Report_columnGroupColumns.uml.png"/>
        internal ReportColumnGroupColumnList ColumnGroupColumns_NoExoGraph()
        {
            return columnGroupColumns;
        }

		/// <remarks><seealso cref="ReportOrderColumn.Report"/></remarks>
		/// <seealso href="Report_orderColumns.uml.png"/>
        internal ReportOrderColumnList OrderColumns_NoExoGraph()
        {
            return orderColumns;
        }


		[Generated(KeepComments=true)]
		protected override ITransactionProvider Transaction
		{
			// Saving uses the same transaction provider as ReportData.
			get { return ReportData.Transaction; }
		}

		//---------------------------------------------------------------------
		// Retrieval Methods
		//---------------------------------------------------------------------

		[Generated(KeepComments=true)]
		public static Report GetInstance(string id)
		{
			return (Report) BusinessObject.GetInstance(typeof(Report), id);
		}

		[Generated(KeepComments=true)]
		public static Report GetInstance(Guid id)
		{
			return (Report) BusinessObject.GetInstance(typeof(Report), id);
		}

		[Generated(KeepComments=true)]
		protected override IDataReader GetData(IdentifierList ids)
		{
			return ReportData.GetRecords(ids);
		}


		//---------------------------------------------------------------------
		// Serialization
		//---------------------------------------------------------------------

		/// <summary>
		/// Invoked after this object is inserted into the database backend.
		/// </summary>
		protected override void OnInsert()
		{
			// A null type or format is stored as '\0'. The new Id comes from the insert.
			this.Id = ReportData.InsertRecord(this.title, this.query, this.path, this.description, this.type == null? '\0' : this.type.Id, this.format == null? '\0' : this.format.Id);
		}

		/// <summary>
		/// Invoked after this object is updated in the database backend.
		/// </summary>
		protected override void OnUpdate()
		{
			// Uses the same '\0' encoding for a null type or format as OnInsert.
			ReportData.UpdateRecord(this.Id, this.title, this.query, this.path, this.description, this.type == null? '\0' : this.type.Id, this.format == null? '\0' : this.format.Id);
		}

		/// <summary>
		/// Invoked after this object is deleted from the database backend.
		/// </summary>
		protected override void OnDelete()
		{
            // delete the published report, if possible.
            try
            {
                // The server copy is removed first. Failures, including a failed lookup inside
                // PublishedReport, are ignored so that the database record below is still deleted.
                if (this.PublishedReport != null) this.PublishedReport.Delete();
            }
            catch
            {
            }
			ReportData.DeleteRecord(this.Id);
		}

		/// <summary>
		/// Only the cached fields are checked, so serialization never triggers a report server
		/// lookup. A published report's answer wins unless it is NoDefaultConstructors. In that
		/// case the preview report's answer is used, and NoDefaultConstructors is the result when
		/// neither report implements ISerializationController.
		/// </summary>
		SerializationOptimizations ISerializationController.GetOptimizations()
		{
			// Check the published report first
            SerializationOptimizations optimizations = SerializationOptimizations.NoDefaultConstructors;
            if (publishedReport is ISerializationController)
            {
                optimizations = ((ISerializationController)publishedReport).GetOptimizations();
                if (optimizations != SerializationOptimizations.NoDefaultConstructors)
                {
                    return optimizations;
                }
            }
            if (previewReport is ISerializationController)
            {
                optimizations = ((ISerializationController)previewReport).GetOptimizations();
            }
			return optimizations;
		}

        /// <summary>
        /// Retrieves the current instance credentials that are bound to the current execution flow.
        /// </summary>
        protected InstanceCredentials GetInstanceCredentials()
        {
            return this.instanceCredentials;
        }

        /// <summary>
        /// The aspect that creates the graph instance implementation.
        /// </summary>
        private static readonly InjectionGraphTypeProvider.InjectionGraphType.InstanceAspect instanceAspect = new InjectionGraphTypeProvider.InjectionGraphType.InstanceAspect();

        /// <summary>
        /// The credentials are not serialized, so they are null after deserialization until
        /// InitializeAspects creates new ones. The composition methods below check against them.
        /// </summary>
        [NonSerialized]
        InstanceCredentials instanceCredentials;
        IGraphInstance implementation;

        /// <summary>
        /// Sets the implementation as held by the implementation credentials.
        /// </summary>
        [DebuggerNonUserCode]
        void IComposed<IGraphInstance>.SetImplementation(
            InstanceCredentials credentials, IGraphInstance implementation)
        {
            // Only the holder of the credentials created in InitializeInjection may replace the
            // implementation.
            this.GetInstanceCredentials().AssertEquals(credentials);
            this.implementation = implementation;
        }

        /// <summary>
        /// Gets the implementation as held by the implementation credentials.
        /// </summary>
        [DebuggerNonUserCode]
        IGraphInstance IComposed<IGraphInstance>.GetImplementation(
            InstanceCredentials credentials)
        {
            // Only the holder of the credentials created in InitializeInjection may read the
            // implementation.
            this.GetInstanceCredentials().AssertEquals(credentials);
            return this.implementation;
        }

        /// <summary>
        /// This delegates to the implementation created in InitializeInjection, so it fails if that
        /// has not run.
        /// </summary>
        GraphInstance IGraphInstance.Instance
        {
            get { return this.implementation.Instance; }
        }
    
        /// <summary>
        /// Initializes new instance credentials and creates the graph instance implementation.
        /// </summary>
        private void InitializeInjection()
        {
            // The credentials must exist before the event args are built, because the aspect
            // receives them and later calls to SetImplementation and GetImplementation are checked
            // against them.
            this.instanceCredentials = InstanceCredentials.MakeNew();
            InstanceBoundLaosEventArgs eventArgs = new InstanceBoundLaosEventArgs(this);
            eventArgs.InstanceCredentials = this.GetInstanceCredentials();
            this.implementation = (IGraphInstance)((ICompositionAspect)instanceAspect).CreateImplementationObject(eventArgs);
        }

        /// <summary>
        /// Initializes the aspects of this instance.
        /// </summary>
        protected virtual void InitializeAspects()
        {
            this.InitializeInjection();
        }

	}
}

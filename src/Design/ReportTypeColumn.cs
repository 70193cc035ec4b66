using System;
using System.Data;
using System.ComponentModel;
using System.Web.Services;
using System.Web.UI;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using PostSharp.Laos;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design.Data;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Represents a Report Type
	/// </summary>
	[ReadOnlyScope]
	[Generated(KeepComments=true)]
	[Serializable()]
	public class ReportTypeColumn : OBSAVEL.ComponentModel.BusinessObject
	{
		#region Fields

		[Generated(KeepComments=true)]
		private string name;

		[Generated(KeepComments=true)]
		private int sequence;

		[Generated(KeepComments=true)]
		private ReportSchemaColumn schemaColumn;

		[Generated(KeepComments=true)]
		private ReportTypeTable table;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportTypeColumn"/> class.
		/// </summary>
		[Generated(KeepComments=true)]
		public ReportTypeColumn(): base() 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportTypeColumn"/> class.
		/// </summary>
		/// <param name="schemaColumn"></param>
		/// <param name="table"></param>
		[Generated(KeepComments=true)]
		public ReportTypeColumn(ReportSchemaColumn schemaColumn, ReportTypeTable table): base()
		{
			// Both identifying references are assigned before Register, since the instance's
			// identity comes from the schema column and the owning table.
			this.schemaColumn = schemaColumn;
			this.table = table;
			this.Register();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="OBSAVEL.ComponentModel.BusinessObject.Permission"/> that applies to the current context
		/// </summary>
		/// <value></value>
		public override OBSAVEL.ComponentModel.Permission CanView
		{
			get
			{
				// The column is viewable only where both the schema column and the owning table
				// grant view; the two permissions are combined with a bitwise AND.
				return this.SchemaColumn.CanView & this.Table.CanView;
			}

		}

		/// <summary>
		/// Gets the <see cref="SchemaColumn"/>'s description with the appropriate tokens replaced
		/// </summary>
		/// <value></value>
		public string Description
		{
			get
			{
				// A null or empty schema description is returned as it stands, with no token
				// replacement.
				string description = this.SchemaColumn.Description;
				if (!String.IsNullOrEmpty(description))
				{
					description = description.Replace("{reportTypeTable}", this.Table.LogicalReportTypeTable.Name);
					description = description.Replace("{reportTypeColumn}", this.Name);
					// {joinReportTypeTable} is replaced only when the logical table has a join
					// table; otherwise the token stays in the text unchanged.
					if (this.Table.LogicalReportTypeTable.JoinTable != null)
					{
						description = description.Replace("{joinReportTypeTable}", this.Table.LogicalReportTypeTable.JoinTable.LogicalReportTypeTable.Name);
					}
				}
				return description;
			}
		}

		/// <summary>
		/// Gets or sets the display name of the column.
		/// </summary>
		/// <value>Defaults to <see cref="OBSAVEL.Reporting.Design.ReportSchemaColumn.Name"/></value>
		[Length(100)]
		public string Name
		{
			get
			{
				OnPropertyGet();
				// A stored name equal to DataConverter.StringNull counts as unset, so the schema
				// column's name is shown instead.
				if (this.name == DataConverter.StringNull)
				{
					return this.SchemaColumn.Name;
				}
				return this.name;
			}

			[TracePropertySet(false)]
			set {
				this.name = (string) OnPropertySet("Name", value);
			}
		}

		/// <summary>
		/// Gets the fully qualified name of the column in &lt;TYPE&gt;&lt;NAME&gt; format.
		/// </summary>
		/// <value></value>
		public string FullName
		{
			get
			{
				// Without a prefix the full name is just Name; with prefix "Order" and name "Date"
				// it becomes "Order Date".
				if (this.Table.ColumnPrefix == DataConverter.StringNull)
				{
					return this.Name;
				}
				return this.Table.ColumnPrefix + " " + this.Name;
			}
		}

		/// <summary>
		/// The sequence, or order, this element will be displayed in whatever context it is used.
		/// </summary>
		[Generated(KeepComments=true)]
		[Required()]
		public int Sequence 
		{ 
			get 
			{ 
				OnPropertyGet();
				return this.sequence; 
			}

			[TracePropertySet(false)]
			set {
				this.sequence = (int) OnPropertySet("Sequence", value);
			}
		}

		/// <summary>
		/// The backing schema column for this element
		/// </summary>
		[Generated(KeepComments=true)]
		[Required()]
		[BusinessObject.Id()]
		public ReportSchemaColumn SchemaColumn 
		{ 
			get 
			{ 
				return this.schemaColumn; 
			}
		}

		/// <summary>
		/// The owning <see cref="ReportTypeTable"/>
		/// </summary>
		[Generated(KeepComments=true)]
		[Owner()]
		[BusinessObject.Id("ReportTypeTable", 1)]
		public ReportTypeTable Table 
		{ 
			get 
			{ 
				return this.table; 
			}
		}

		/// <summary>
		/// Gets the unique identifier.
		/// </summary>
		/// <value>The id.</value>
		public new string Id
		{
			get
			{
				// no need to pass around Guid objects, just strings
				return base.GetId().ToString();
			}
		}
		#endregion

		#region Persistence

		/// <summary>
		/// Gets the transaction provider.
		/// </summary>
		/// <value></value>
		[Generated(KeepComments=true)]
		protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction
		{
			get { return ReportTypeColumnData.Transaction; }
		}

		#endregion

		#region Generated Implementation

		#region Instance Factories

		/// <summary>
		/// Gets a reference to an existing ReportTypeColumn
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		[Generated(KeepComments=true)]
		public static ReportTypeColumn GetInstance(string id) 
		{
			return (ReportTypeColumn) BusinessObject.GetInstance(typeof(ReportTypeColumn), id);
		}

		/// <summary>
		/// Gets an instance of ReportTypeColumn.
		/// </summary>
		/// <param name="schemaColumn"></param>
		/// <param name="table"></param>
		public static ReportTypeColumn GetInstance(ReportSchemaColumn schemaColumn, ReportTypeTable table) 
		{
			// The lookup key is the schema column id followed by the table id, matching the order
			// given in the Id attributes; a null argument throws here.
			return (ReportTypeColumn) BusinessObject.GetInstance(typeof(ReportTypeColumn), schemaColumn.Id, table.Id);
		}

		#endregion

		#region Persistence

		/// <summary>
		/// Initialize the fields of the business object
		/// </summary>
		/// <param name="data">Initialization data</param>
		[Generated(KeepComments=true)]
		protected override void OnInit(IDataRecord data) 
		{
			// Both columns are read without a DBNull check, so a null name or sequence in the
			// record makes these reads throw.
			this.name = data.GetString(data.GetOrdinal("name"));
			this.sequence = data.GetInt32(data.GetOrdinal("sequence"));
		}

		/// <summary>
		/// Retrieve the record from the database
		/// </summary>
		/// <param name="ids">List of identifiers to retrieve</param>
		/// <returns></returns>
		[Generated(KeepComments=true)]
		protected override IDataReader GetData(IdentifierList ids) 
		{
			return ReportTypeColumnData.GetRecords(ids);
		}

		/// <summary>
		/// Insert the record into the database
		/// </summary>
		[Generated(KeepComments=true)]
		protected override void OnInsert() 
		{
			ReportTypeColumnData.InsertRecord(
				this.name,
				this.sequence,
				this.schemaColumn == null ? DataConverter.GuidNull : this.schemaColumn.Id,
				this.table == null ? DataConverter.GuidNull : this.table.Id
				);
		}

		/// <summary>
		/// Save the record into the database
		/// </summary>
		[Generated(KeepComments=true)]
		protected override void OnUpdate() 
		{ 
			ReportTypeColumnData.UpdateRecord(
				this.name,
				this.sequence,
				this.schemaColumn == null ? DataConverter.GuidNull : this.schemaColumn.Id,
				this.table == null ? DataConverter.GuidNull : this.table.Id
				);
		}

		/// <summary>
		/// Delete the record in the database
		/// </summary>
		[Generated(KeepComments=true)]
		protected override void OnDelete() 
		{ 
			// The record is identified by the schema column and table pair, the same composite key
			// used by GetInstance.
			ReportTypeColumnData.DeleteRecord(
				this.schemaColumn == null ? DataConverter.GuidNull : this.schemaColumn.Id,
				this.table == null ? DataConverter.GuidNull : this.table.Id
				);
		}

		#endregion

		#endregion

		#region ToString

		/// <summary>
		/// Returns a String that represents the current Object.
		/// </summary>
		/// <returns>A String that represents the current Object.</returns>
		/// <remarks>
		/// Override as necessary.
		/// </remarks>
		public override String ToString() {return this.FullName;}

		#endregion

		#region Aspects

		/// <summary>
		/// Initializes the aspects of this instance.
		/// </summary>
		protected virtual void InitializeAspects()
		{
		}

		#endregion
	}
}

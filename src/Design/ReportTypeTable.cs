using System;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using OBSAVEL;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design.Data;

namespace OBSAVEL.Reporting.Design
{
	[Serializable]
	[Generated(KeepComments=true)]
	[ReadOnlyScope]
	public class ReportTypeTable : GuidBusinessObject
	{
		[Generated(KeepComments=true)]
		private string          name;
		[Generated(KeepComments=true)]
		private string          columnPrefix;
		[Generated(KeepComments=true)]
		private string          joinExpression;
		[Generated(KeepComments=true)]
		private int             sequence;
		[Generated(KeepComments=true)]
		private ReportSchemaTable schemaTable;
		[Generated(KeepComments=true)]
		private ReportType      reportType;
		[Generated(KeepComments=true)]
		private ReportTypeTable joinTable;
		[Generated(KeepComments=true)]
		private ReportSchemaJoinMultiplicity joinMultiplicity;
		[Generated]
		private bool            mergeColumnsIntoJoinTable;
		[Generated]
		private bool            allowColumnOverride;
		[Generated(KeepComments=true)]
		private ReportTypeTableList childTables = new ReportTypeTableList(Data.ReportTypeTableData.GetRecordsByJoinTable);
		[Generated(KeepComments=true)]
		private ReportTypeColumnList columns = new ReportTypeColumnList(Data.ReportTypeColumnData.GetRecordsByReportTypeTable, "Table");
		
		/// <summary>
		/// Int32.MinValue marks "not yet computed" for both levels. The getters test this through
		/// DataConverter.IsNull.
		/// </summary>
		private int logicalLevel = Int32.MinValue;
		private int mergeTableLevel = Int32.MinValue;
		private ReportTypeTable logicalReportTypeTable = null;
		private ReportTypeColumnList allLogicalColumns = null;
		static private readonly Regex leftRef = new Regex("{left}", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		static private readonly Regex rightRef = new Regex("{right}", RegexOptions.IgnoreCase | RegexOptions.Compiled);

		public override OBSAVEL.ComponentModel.Permission CanView
		{
			get
			{
				// Viewing needs view permission on both the schema table and the report type,
				// combined with &.
				return SchemaTable.CanView & ReportType.CanView;
			}
		}
		
		/// <summary>
		/// 識別子.
		/// </summary>
		[Length(50)]
		[Required]
		public string Name
		{
			get
			{
				OnPropertyGet();
				// A name still holding DataConverter.StringNull falls back to the schema table's
				// name, so the stored field can stay unset while Name always reads a value.
				return name == DataConverter.StringNull ? SchemaTable.Name : name;
			}
			set
			{
				name = (string)OnPropertySet("Name", value);
			}
		}

		internal string JoinExpressionSql(string leftTableAlias, string rightTableAlias)
		{
			string expr = JoinExpression;
			expr = leftRef.Replace(expr, leftTableAlias);
			// Every case-insensitive match of "{left}" becomes leftTableAlias and every match of
			// "{right}" becomes rightTableAlias. The left pass runs first, so a left alias that
			// itself contains "{right}" is rewritten again by the next pass. Example: "{left}.id =
			// {right}.parentId" with aliases "a" and "b" gives "a.id = b.parentId".
			expr = rightRef.Replace(expr, rightTableAlias);
			return expr;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ReportTypeTable"/> class.
		/// This creates a new unsaved instance with a unique ID.
		/// </summary>
		[Generated(KeepComments=true)]
		public ReportTypeTable() : base()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ReportTypeTable"/> class.
		/// This is used when the data already exists and the object is to load
		/// the values from a data store.
		/// </summary>
		/// <param name="id">Unique ID of the object.</param>
		[Generated(KeepComments=true)]
		public ReportTypeTable(Guid id) : base(id)
		{
		}

         public ReportTypeColumnList AllLogicalColumns
         {
             get
             {
                if (allLogicalColumns == null)
                {
                    // The lookup expects the returned dictionary to contain this table. If it does
                    // not, the indexer throws KeyNotFoundException. The list is cached on first
                    // read.
                    allLogicalColumns = ReportColumnList.GetAllAvailableColumns(this)[this];
                }
			    return allLogicalColumns;
             }
         }
		
		[Generated]
		[Required]
		public bool AllowColumnOverride
		{
			get
			{
				OnPropertyGet();
				return allowColumnOverride;
			}
			set
			{
				allowColumnOverride = (bool)OnPropertySet("AllowColumnOverride", value);
			}
		}
		
		[Generated(KeepComments=true)]
		[Length(50)]
		public string ColumnPrefix
		{
			get
			{
				OnPropertyGet();
				return columnPrefix;
			}
			set
			{
				columnPrefix = (string)OnPropertySet("ColumnPrefix", value);
			}
		}
		
		[Length(200)]
		[Generated(KeepComments=true)]
		[Required]
		public string JoinExpression
		{
			get
			{
				OnPropertyGet();
				return joinExpression;
			}
			set
			{
				joinExpression = (string)OnPropertySet("JoinExpression", value);
			}
		}
		
		[Generated(KeepComments=true)]
		[Required]
		public int Sequence
		{
			get
			{
				OnPropertyGet();
				return sequence;
			}
			set
			{
				sequence = (int)OnPropertySet("Sequence", value);
			}
		}
		
		[Required]
		[Generated(KeepComments=true)]
		public ReportSchemaTable SchemaTable
		{
			get
			{
				OnPropertyGet();
				return schemaTable;
			}
			set
			{
				schemaTable = (ReportSchemaTable)OnPropertySet("SchemaTable", value);
			}
		}
		
		[Generated(KeepComments=true)]
		[Required]
		public ReportType ReportType
		{
			get
			{
				OnPropertyGet();
				return reportType;
			}
			set
			{
				reportType = (ReportType)OnPropertySet("ReportType", value);
			}
		}
		
		[Generated(KeepComments=true)]
		public ReportTypeTable JoinTable
		{
			get
			{
				OnPropertyGet();
				return joinTable;
			}
			set
			{
				joinTable = (ReportTypeTable)OnPropertySet("JoinTable", value);
			}
		}
		
		[Generated(KeepComments=true)]
		public ReportTypeTableList ChildTables
		{
			get
			{
				OnPropertyGet();
				return childTables;
			}
		}
		
		[Generated(KeepComments=true)]
		public ReportTypeColumnList Columns
		{
			get
			{
				OnPropertyGet();
				return columns;
			}
		}
		
		[Generated]
		[Required]
		public bool MergeColumnsIntoJoinTable
		{
			get
			{
				OnPropertyGet();
				return mergeColumnsIntoJoinTable;
			}
			set
			{
				mergeColumnsIntoJoinTable = (bool)OnPropertySet("MergeColumnsIntoJoinTable", value);
			}
		}
		
		[Generated(KeepComments=true)]
		public ReportSchemaJoinMultiplicity JoinMultiplicity
		{
			get
			{
				OnPropertyGet();
				return joinMultiplicity;
			}
			set
			{
				joinMultiplicity = (ReportSchemaJoinMultiplicity)OnPropertySet("JoinMultiplicity", value);
			}
		}
		
		internal int LogicalLevel
		{
			get
			{
				// This fetches the logical level of this table in the current
				// report.
				if (DataConverter.IsNull(logicalLevel))
				{
					// The level is cached after the first read and never recomputed, so a later
					// change to JoinTable or MergeColumnsIntoJoinTable on this table or any
					// ancestor leaves it stale for this instance.
					logicalLevel = 0;
					for(ReportTypeTable t = LogicalReportTypeTable; t != null; t = t.JoinTable)
					{
                        // A table that merges its columns into its join table adds no level, and
                        // the logical table itself is never counted. The walk starts at the logical
                        // table, which never merges, so a root gives 0 and a table one real join
                        // below the root gives 1.
                        if (!t.MergeColumnsIntoJoinTable && t != LogicalReportTypeTable)
							logicalLevel++;
					}
				}
				return logicalLevel;
			}
		}

		internal int MergeTableLevel
		{
			get
			{
				// MergeTableLevel is never positive. It is 0 when this table keeps its own
				// columns.
				if(DataConverter.IsNull(mergeTableLevel)) PopulateLogicalReportTypeTable();
				return mergeTableLevel;
			}
		}

		internal ReportTypeTable LogicalReportTypeTable
		{
			get
			{
				if(logicalReportTypeTable == null) PopulateLogicalReportTypeTable();
				return logicalReportTypeTable;
			}
		}
		
		[Generated(KeepComments=true)]
		protected override ITransactionProvider Transaction
		{
			get
			{
				return ReportTypeTableData.Transaction;
			}
		}

		/// <summary>
		/// Sets both cached values together, so MergeTableLevel and LogicalReportTypeTable stay
		/// consistent with each other. Like LogicalLevel, the result is kept for the life of the
		/// instance.
		/// </summary>
		private void PopulateLogicalReportTypeTable() {
			// Only needs to be set once
			logicalReportTypeTable = this;
			mergeTableLevel = 0;

			// Climbs JoinTable until it reaches a table that keeps its own columns, counting one
			// step down per merge. Example: a table merged into a parent that is itself merged
			// into a grandparent ends at the grandparent with mergeTableLevel -2. A merging table
			// whose JoinTable is null raises a NullReferenceException here.
			while(logicalReportTypeTable.MergeColumnsIntoJoinTable)
			{
				mergeTableLevel--;
				logicalReportTypeTable = logicalReportTypeTable.JoinTable;
			}

		}

		/// <summary>
		/// Returns the instance of ReportTypeTable with the specified ID.
		/// If no instance with the specified ID exists, null will be returned.
		/// </summary>
		/// <param name="id">ID of the instance to return.</param>
		/// <returns>Instance of ReportTypeTable with the specified ID or null.</returns>
		[Generated(KeepComments=true)]
		public static ReportTypeTable GetInstance(string id)
		{
			return (ReportTypeTable)BusinessObject.GetInstance(typeof(ReportTypeTable), id);
		}
		
		/// <summary>
		/// Returns the instance of ReportTypeTable with the specified ID.
		/// If no instance with the specified ID exists, null will be returned.
		/// </summary>
		/// <param name="id">ID of the instance to return.</param>
		/// <returns>Instance of ReportTypeTable with the specified ID or null.</returns>
		[Generated(KeepComments=true)]
		public static ReportTypeTable GetInstance(Guid id)
		{
			return (ReportTypeTable)BusinessObject.GetInstance(typeof(ReportTypeTable), id);
		}
		
		/// <summary>
		/// Initializes the current instance with the specified data.
		/// </summary>
		/// <param name="data">Data <see cref="IDataRecord"/> containing the data for the current instance.</param>
		[Generated(KeepComments=true)]
		protected override void OnInit(IDataRecord data)
		{
			// initialize the object with the reader
			name = data.GetString(data.GetOrdinal("name"));
			columnPrefix = data.GetString(data.GetOrdinal("columnPrefix"));
			joinExpression = data.GetString(data.GetOrdinal("joinExpression"));
			sequence = data.GetInt32(data.GetOrdinal("sequence"));
			schemaTable = ReportSchemaTable.GetInstance(data.GetGuid(data.GetOrdinal("schemaTable")));
			// Report types and join multiplicities are keyed by a single char, while schema tables
			// and join tables are keyed by Guid.
			reportType = ReportType.GetInstance(data.GetChar(data.GetOrdinal("reportType")));
			joinTable = ReportTypeTable.GetInstance(data.GetGuid(data.GetOrdinal("joinTable")));
			joinMultiplicity = ReportSchemaJoinMultiplicity.GetInstance(data.GetChar(data.GetOrdinal("joinMultiplicity")));
			mergeColumnsIntoJoinTable = data.GetBoolean(data.GetOrdinal("mergeColumnsIntoJoinTable"));
			allowColumnOverride = data.GetBoolean(data.GetOrdinal("allowColumnOverride"));
		}
		
		/// <summary>
		/// Loads data from the database for the specified instance IDs.
		/// </summary>
		/// <param name="ids">List of an unique identifier of the instanses.</param>
		/// <returns>An <see cref="IDataReader"/> that contains the value of each item for the specified indentifier <paramref name="ids"/>.</returns>
		[Generated(KeepComments=true)]
		protected override IDataReader GetData(BusinessObject.IdentifierList ids)
		{
			return ReportTypeTableData.GetRecords(ids);
		}
		
		/// <summary>
		/// OnInsert - This method inserts an n record into the data store.
		/// </summary>
		[Generated(KeepComments=true)]
		protected override void OnInsert()
		{
			// Missing references are written as '\0' or DataConverter.GuidNull so the data layer
			// always gets a value. The store hands back the new Id, which replaces the one made by
			// the constructor.
			Id = ReportTypeTableData.InsertRecord(name, sequence, joinExpression, columnPrefix, joinMultiplicity == null ? '\0' : joinMultiplicity.Id, schemaTable == null ? DataConverter.GuidNull : schemaTable.Id, reportType == null ? '\0' : reportType.Id, joinTable == null ? DataConverter.GuidNull : joinTable.Id, mergeColumnsIntoJoinTable, allowColumnOverride);
		}
		
		/// <summary>
		/// OnUpdate - The method updates an n record in the data store.
		/// </summary>
		[Generated(KeepComments=true)]
		protected override void OnUpdate()
		{
			// Uses the same null mapping as OnInsert, so a cleared JoinTable is stored as
			// DataConverter.GuidNull.
			ReportTypeTableData.UpdateRecord(Id, name, sequence, joinExpression, columnPrefix, joinMultiplicity == null ? '\0' : joinMultiplicity.Id, schemaTable == null ? DataConverter.GuidNull : schemaTable.Id, reportType == null ? '\0' : reportType.Id, joinTable == null ? DataConverter.GuidNull : joinTable.Id, mergeColumnsIntoJoinTable, allowColumnOverride);
		}
		
		/// <summary>
		/// OnDelete - This method deletes an n record from the data store.
		/// </summary>
		[Generated(KeepComments=true)]
		protected override void OnDelete()
		{
			ReportTypeTableData.DeleteRecord(Id);
		}
	}
}

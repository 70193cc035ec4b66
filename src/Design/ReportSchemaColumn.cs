/*
 * Holds one column of a report schema table as a persisted business object: its SQL value,
 * display, order and link expressions, role flags, width, data type, owning table and parent
 * column, read in OnInit and written back through ReportSchemaColumnData. For pick lists it runs
 * the allowed-values expression, first expanding it as a template when it contains <%= markers. It
 * builds a flat list and a group tree from the result columns, then adds the fixed entries stored
 * for the column. The public accessors call EnsureAllowedValues before reading AllowedValuesCache,
 * so callers never trigger the query directly. The nested GetAllowedValuesEvent walks that tree
 * along a '|'-separated path and returns one level of choices. Viewing rights come from the owning
 * table.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Resources;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Text;
using System.Web;
using System.Web.Services;
using OBSAVEL;
using OBSAVEL.Data;
using OBSAVEL.ComponentModel;
using PostSharp.Laos;
using OBSAVEL.Reporting.Design.Data;
#endregion Using Directives


namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// <para>Definition of the ReportSchemaColumn class.</para>
	/// </summary>
	/// <remarks>
	/// <para>Generated source code for the ReportSchemaColumn class.</para>
	/// </remarks>
	[Serializable]
	[TypeId("96ad7c98-c4a8-4652-83fa-e51cd7134890")]
	[InheritanceScheme]
	[ReadOnlyScope]
	[Generated(KeepComments=true)]
    public class ReportSchemaColumn : GuidBusinessObject
	{
		//
		// Private fields
		//
        [Generated(KeepComments=true)]
		private decimal width;
        [Generated(KeepComments=true)]
		private string displayExpression;
        [Generated(KeepComments=true)]
		private string linkExpression;
        [Generated(KeepComments=true)]
		private string name;
        [Generated(KeepComments=true)]
		private string valueExpression;
        [Generated(KeepComments=true)]
		private string allowedValuesExpression;
        [Generated(KeepComments=true)]
		private string orderExpression;
        [Generated(KeepComments=true)]
		private bool isSelectColumn;
        [Generated(KeepComments=true)]
		private bool isFilterColumn;
        [Generated(KeepComments=true)]
		private bool isParameterColumn;
        [Generated(KeepComments=true)]
		private bool isGroupColumn;
        [Generated(KeepComments=true)]
		private bool isOrderColumn;
        [Generated(KeepComments=true)]
		private int sequence;
        [Generated(KeepComments=true)]
		private string linkFormat;
        [Generated(KeepComments=true)]
		private bool isAggregated;
        [Generated(KeepComments=true)]
		private ReportSchemaDataType dataType;
        [Generated(KeepComments=true)]
		private ReportSchemaTable table;
		/// <summary>
		/// Lazily built holder for the static allowed-values result; it is non-serialized, so a
		/// deserialized copy starts empty and queries again on first use.
		/// </summary>
		[NonSerialized]
		private CachedObject allowedValuesCache;
		[Generated]
		private string description;
		/// <summary>
		/// Formatted sample text computed once by SampleValue; null means it has not been worked
		/// out yet, and it is not serialized.
		/// </summary>
		[NonSerialized]
		private string sampleValue;
		[Generated]
		private ReportSchemaColumn parent;
        
        /// <summary>
        /// Uses the principal on the current thread; if it does not implement IUser, the 'as' cast
        /// passes null on to CanUserView.
        /// </summary>
        public override Permission CanView 
        { 
            get 
            {
                return CanUserView(Thread.CurrentPrincipal as OBSAVEL.Security.Authentication.IUser);
            }
        }
        
        /// <summary>
        /// Rights are not stored per column; the owning Table decides, so Table has to be set
        /// before this is called.
        /// </summary>
        public virtual Permission CanUserView(OBSAVEL.Security.Authentication.IUser user) 
        {
            return Table.CanUserView(user);
        }

		/// <summary>
		/// Fixed pick-list entries stored against this column, fetched through the data layer's
		/// lookup by schema column; GetAllowedValues adds them after any queried values.
		/// </summary>
		[Generated]
		private ReportSchemaColumnAllowedValueList nonQueriedAllowedValues = new ReportSchemaColumnAllowedValueList(new ListLoader(ReportSchemaColumnAllowedValueData.GetRecordsBySchemaColumn), "SchemaColumn");

		/// <summary>
		/// Columns whose Parent is this column, fetched through the data layer's lookup by parent.
		/// </summary>
		[Generated]
		private ReportSchemaColumnList children = new ReportSchemaColumnList(new ListLoader(ReportSchemaColumnData.GetRecordsByParent), "Parent");

		public ReportSchemaColumn()
		{
		}

		public ReportSchemaColumn(Guid id) : base(id)
		{
		}

        /// <summary>
        /// True when either source of choices exists: a non-null query expression or at least one
        /// fixed entry. When false, the allowed-value accessors return null without querying.
        /// </summary>
        public bool HasAllowedValues
        {
            get { return !DataConverter.IsNull(AllowedValuesExpression) || NonQueriedAllowedValues.Count > 0; }
        }
        
        /// <summary>
        /// Inverse of AllowedValuesExpressionIsDynamic; AllowedValuesCache uses it to choose
        /// between the per-instance holder and the shared cache.
        /// </summary>
        private bool CanCacheAllowedValues
        {
            get { return !AllowedValuesExpressionIsDynamic; }
        }

        /// <summary>
        /// Like the two accessors below, this calls EnsureAllowedValues first so that a dynamic
        /// entry is in the shared cache before it is read.
        /// </summary>
        internal AllowedValuesInfo AllowedValuesInfo
        {
            get
            {
                EnsureAllowedValues();
                return AllowedValuesCache == null ? null : AllowedValuesCache;
            }
        }
        
        /// <summary>
        /// Flat list of every allowed value, queried and fixed, with no grouping; null when the
        /// column has no allowed values.
        /// </summary>
        public ReportSchemaAllowedValueList AllowedValues
		{
			get
			{
				EnsureAllowedValues();
				return AllowedValuesCache == null ? null : AllowedValuesCache.Values;
			}
		}
		
		/// <summary>
		/// Contents of the root group: nested groups when the query returns grouping columns, or
		/// plain values when it does not.
		/// </summary>
		public ReportSchemaAllowedValueList AllowedValueGroups
		{
			get
			{
				EnsureAllowedValues();
				return AllowedValuesCache == null ? null : AllowedValuesCache.Groups;
			}
		}
		
		private AllowedValuesInfo AllowedValuesCache
		{
			get 
			{
			    // Neither store is touched when there is nothing to list.
			    if (!HasAllowedValues)
			    {
			        return null;
			    }

				// A static expression gives the same result for every report, so it is cached per
				// column. A dynamic one is kept in BusinessObject.Cache under a key of its own for
				// each column.
				if (CanCacheAllowedValues)
				{
				    if (allowedValuesCache == null) // no sync in worst case scenario the query is done twice
                        allowedValuesCache = new CachedObject(new CachedObjectLoader(GetAllowedCachedValues));
				
					// The CachedObject gets its value from GetAllowedCachedValues, which passes no
					// report because a static expression does not depend on one.
					return (AllowedValuesInfo)allowedValuesCache.Object;
				}
				else
				{
				    // Null until a result has been stored under this key; EnsureAllowedValues
				    // fills it when it finds null.
				    return (AllowedValuesInfo)BusinessObject.Cache["ReportSchemaColumn.AllowedValuesCache." + Id];
				}
			}
			set
			{
				// Assignments for a static expression are ignored; that result comes only from the
				// CachedObject loader.
				if (!CanCacheAllowedValues)
				{
					BusinessObject.Cache["ReportSchemaColumn.AllowedValuesCache." + Id] = value;
				}
			}
		}

        /// <summary>
        /// Returns a static expression unchanged. A dynamic one is run as a template whose &lt;%=
        /// ... %&gt; blocks are evaluated against a ReportContext for the given report, which
        /// produces the SQL to execute.
        /// </summary>
        internal string GetAllowedValuesExpression(Report report)
        {
            if (AllowedValuesExpressionIsDynamic)
            {
                ReportContext ctx = ReportContext.CreateContext(report);

                OBSAVEL.Text.TemplateEvaluator eval = new OBSAVEL.Text.TemplateEvaluator(SqlContextEvaluator.Create(ctx));
                eval.StartDelimiter = "<%=";
                eval.EndDelimiter = "%>";
                // Reads the field directly, which bypasses OnPropertyGet.
                return eval.Eval(allowedValuesExpression);
            }
            else
                return AllowedValuesExpression;
        }
        
        private object GetAllowedCachedValues()
        {
            return GetAllowedValues(null);
        }
        
        private void GetNonQueriedAllowedValues()
        {
        }
        
        /// <summary>
        /// Works in two stages: the query fills a flat list and a group tree, then the fixed
        /// entries are added. Example with result columns id, name, region, country: four fields
        /// give three group slots and the root is renamed 'region'. Each row opens a new region
        /// group when its region differs from the previous row, and a new country group beneath it
        /// when its country differs or its region changed. The value goes into the current country
        /// group.
        /// </summary>
        public AllowedValuesInfo GetAllowedValues(Report report)
        {
            AllowedValuesInfo avi = new AllowedValuesInfo();
            string expression = GetAllowedValuesExpression(report);
            
			// Named after the column; every value ends up here whatever the grouping.
			ReportSchemaAllowedValueList values = new ReportSchemaAllowedValueList(Name);
			// Slot 0 is the root. With grouping columns, slot i holds the current group at depth i
			// and the last slot holds the group that receives values.
			ReportSchemaAllowedValueGroup[] groups = new ReportSchemaAllowedValueGroup[] { new ReportSchemaAllowedValueGroup("root", Name) };
			
			// The query must return at least two columns: column 0 is the value id and column 1 is
			// the display name, whatever their names are.
			// A column with fixed entries only has no query.
			if (!DataConverter.IsNull(expression))
			using (IDataReader reader = ReportSchemaColumnData.GetAllowedValues(expression))
			{
			    // The field names are recorded for callers; values are read by position only.
			    avi.IdField = reader.GetName(0);
			    avi.NameField = reader.GetName(1);
			
			    // More than two columns means grouping columns follow. FieldCount 4 gives two
			    // grouping levels plus the root, so the array grows to three slots; with exactly
			    // two columns it stays at one slot and values go straight into the root.
			    if (reader.FieldCount - 1 > 1)
			    {
				    Array.Resize(ref groups, reader.FieldCount - 1);
				    // The root takes the first grouping column's name, so the top-level list is
				    // labelled by that level.
				    groups[0].Name = reader.GetName(2);
				    groups[0].Values.GroupName = groups[0].Name;
				}
			
				while (reader.Read())
				{
					bool newGroup = false;
					// Grouping depends on row order: a group starts whenever its column value
					// differs from the previous row's, so rows need to be sorted by the grouping
					// columns or the same value will appear as several groups.
					for (int i = 1; i < groups.Length; i++)
					{
						ReportSchemaAllowedValueGroup group = groups[i];
						// newGroup cascades downward: once one level changes, every deeper level
						// gets a fresh group even if its value repeats, so a repeated lower value
						// under a new parent is not merged into the old group.
						if (newGroup || group == null || group.Name != reader[i + 1].ToString())
						{
							// The second argument labels the level of this group's contents: the
							// next grouping column's name, or the column's own Name at the deepest
							// level, in the same way the root list is relabelled above.
							groups[i] = new ReportSchemaAllowedValueGroup(reader[i + 1].ToString(), i == groups.Length - 1 ? Name : reader.GetName(i + 2));
							// Attaches the new group to the current group one level up, building
							// the tree as rows are read.
							groups[i - 1].Values.Add(groups[i]);
							newGroup = true;
						}
					}
					
					// Queried values are created with the dynamic flag off; only fixed entries can
					// carry IsDynamic.
					ReportSchemaAllowedValue value = new ReportSchemaAllowedValue(reader[0].ToString(), reader[1].ToString(), false);
					// The same value object goes into the deepest current group and into the flat
					// list.
					groups[groups.Length - 1].Values.Add(value);
					values.Add(value);
				}
			}
			avi.Values = values;
			// Callers get the root's contents rather than the root group itself.
			avi.Groups = groups[0].Values;
			
			// Fixed entries are appended to the flat list but inserted at the front of the last
			// group slot, which after a grouped query is the group built from the final row. Fixed
			// entries A then B end up ordered B, A, ahead of the queried values in that group.
			foreach (ReportSchemaColumnAllowedValue allowedValue in NonQueriedAllowedValues)
			{
			    ReportSchemaAllowedValue allowedValueValue = new ReportSchemaAllowedValue(allowedValue.Value, allowedValue.Name, allowedValue.IsDynamic);
			    values.Add(allowedValueValue);
			    groups[groups.Length - 1].Values.Insert(0, allowedValueValue);
			}			
        
            return avi;
        }

		private void EnsureAllowedValues()
		{
		    // For a static expression the getter loads through the CachedObject, so it is already
		    // non-null here and the method returns at once. In practice the assignment below fills
		    // the shared cache for dynamic expressions.
		    if (!HasAllowedValues || AllowedValuesCache != null)
		    {
				return;
		    }
			
			// Passes no report, so a dynamic template is evaluated with
			// ReportContext.CreateContext(null).
			AllowedValuesCache = GetAllowedValues(null);
		}

		
        #region Property Accessors
        //
        // Public Properties
        //
		public decimal Width
		{
            get
			{
                this.OnPropertyGet();
			    // Example: a stored width of 120 is returned as is, while the stored flag -1
			    // returns the data type's DefaultColumnWidth. Inserts and updates read the field,
			    // so the flag itself is what gets saved.
			    if (width == -1.0000M) // this is the defaultWidthFlag on ExoReport.cs, but since it isn't on the column, we do something repetetive
    			{
			        return DataType.DefaultColumnWidth;
			    }

				return width;
            }
            set
            {
				// Stores whatever OnPropertySet returns, cast back to the field type; the other
				// setters follow the same pattern.
				width = (decimal)OnPropertySet("Width", value);
			}
        }
		
		
		[Generated]
		public string Description
		{
            get
			{
                this.OnPropertyGet();
                return description;
            }
            set
            {
				description = (string)OnPropertySet("Description", value);
			}
        }
		
		/// <summary>
        /// <para>Identifies the Schema Column Name for the corresponding table.</para>
        /// </summary>
		[RequiredAttribute()]
		[LengthAttribute(150)]
		[Generated(KeepComments=true)]
		public string Name
		{
            get
			{
                this.OnPropertyGet();
                return name;
            }
            set
            {
				name = (string)OnPropertySet("Name", value);
			}
        }
		
		/// <summary>
        /// <para>A sample value for this column, queried from the table expression or derived from the data type.</para>
        /// </summary>
		public string SampleValue
        {
            get
            {
                // Computed once and then kept for the life of the instance.
                if (sampleValue == null)
                {
                    IList<string> paramDecls;
                    // Table parameters are replaced first, so the table expression can be run
                    // without supplied parameter values.
                    string sql = StripParams(Table.TableExpression, Table.Parameters, out paramDecls);
                    object value = ReportSchemaColumnData.GetSampleValue(sql, DisplayExpression, IsAggregated, paramDecls);
                    // When no data came back, dates fall back to the current time and other value
                    // types to their default (0 for int, false for bool); Guid and reference types
                    // stay null.
                    if (OBSAVEL.ComponentModel.DataConverter.IsNull(value))
                    {
                        if (this.DataType.Type == typeof(DateTime))
                            value = DateTime.Now;
                        else if (this.DataType.Type != typeof(Guid) && this.DataType.Type.IsValueType)
                            value = Activator.CreateInstance(this.DataType.Type);
                    }

                    // When there is still no value, the column Name is shown. Otherwise the data
                    // type's formatter is used when it has one, else ToString.
                    sampleValue = !OBSAVEL.ComponentModel.DataConverter.IsNull(value) ? ( this.DataType.Formatter != null ? this.DataType.Formatter.Format(value) : value.ToString() ) : this.Name;
                }
                return sampleValue;
            }
        }
        
        /// <summary>
        /// Turns each {ParameterName} placeholder into a declared SQL variable so the query can run
        /// without real parameter values. The variable name depends only on the data type Id, so
        /// parameters of the same type share one variable and one declaration. Example: a DateTime
        /// parameter Start turns '{Start}' into '@' + type Id + '_null' and adds a 'declare ... as
        /// datetime' entry once.
        /// </summary>
        private static string StripParams(string sql, ReportSchemaTableParameterList parameters, out IList<string> paramDecls)
        {
            paramDecls = new List<string>();

            foreach (ReportSchemaTableParameter parameter in parameters)
            {
                string paramName = "@" + parameter.Column.DataType.Id + "_null";

                string paramType = "declare " + paramName + " as ";
                // Maps the CLR type to a SQL type for the declaration: short, int and long become
                // int; decimal, float and double become real.
                if (parameter.Column.DataType.Type == typeof(Guid))
                    paramType += "uniqueidentifier";
                else if (parameter.Column.DataType.Type == typeof(string))
                    paramType += "varchar(1000)";
                else if (parameter.Column.DataType.Type == typeof(int) || parameter.Column.DataType.Type == typeof(short) || parameter.Column.DataType.Type == typeof(long))
                    paramType += "int";
                else if (parameter.Column.DataType.Type == typeof(decimal) || parameter.Column.DataType.Type == typeof(float) || parameter.Column.DataType.Type == typeof(double))
                    paramType += "real";
                else if (parameter.Column.DataType.Type == typeof(DateTime))
                    paramType += "datetime";
                else
                {
                    // Types with no mapping get no declaration, and their placeholders become the
                    // literal null.
                    paramType = null;
                    paramName = "null";
                }

                // Contains keeps a declaration from being added twice when several parameters
                // share a data type.
                if (paramType != null && !paramDecls.Contains(paramType))
                    paramDecls.Add(paramType);

                // String.Replace matches the placeholder text exactly, including case;
                // placeholders for names not in the list stay in the SQL.
                sql = sql.Replace("{" + parameter.Name + "}", paramName);
            }
            return sql;
        }

        /// <summary>
        /// <para>An explicit display expression for specialized rendering of this column. Otherwise will be rendered as a string. </para>
        /// </summary>
		[LengthAttribute(1000)]
		public string DisplayExpression
		{
            get
			{
                this.OnPropertyGet();
                // Falls back to the value expression field when no display expression is stored.
                return OBSAVEL.ComponentModel.DataConverter.IsNull(displayExpression) ? valueExpression : displayExpression;
            }
            set
            {
				displayExpression = (string)OnPropertySet("DisplayExpression", value);
			}
        }
        
        /// <summary>
        /// <para>An SQL expression to be used in place of the display expression for ordering. </para>
        /// </summary>
		[LengthAttribute(1000)]
		public string OrderExpression
		{
            get
			{
                this.OnPropertyGet();
                // Falls back to DisplayExpression, which in turn falls back to the value
                // expression, giving the chain order, then display, then value.
                return OBSAVEL.ComponentModel.DataConverter.IsNull(orderExpression) ? DisplayExpression : orderExpression;
            }
            set
            {
				orderExpression = (string)OnPropertySet("OrderExpression", value);
			}
        }
        
        /// <summary>
        /// <para>The link URI, if this column represents a link. </para>
        /// </summary>
		[LengthAttribute(1000)]
		public string LinkExpression
		{
            get
			{
                this.OnPropertyGet();
                // Falls back to the value expression only when the field equals
                // DataConverter.StringNull.
                return linkExpression == OBSAVEL.ComponentModel.DataConverter.StringNull ? valueExpression : linkExpression;
            }
            set
            {
				linkExpression = (string)OnPropertySet("LinkExpression", value);
			}
        }
		
		[Generated]
		public ReportSchemaColumnAllowedValueList NonQueriedAllowedValues
		{
			get
			{
				this.OnPropertyGet();
				// There is no setter; callers change the contents of this list rather than replace
				// it.
				return nonQueriedAllowedValues;
			}
		}
        
        #region ValueExpression 

		/// <summary>
		/// <para>An SQL expression based on the table expression.</para>
		/// </summary>
		[LengthAttribute(1000)]
		[Generated(KeepComments=true)]
		[RequiredAttribute()]
		public string ValueExpression
		{
            get
			{
                this.OnPropertyGet();
                return valueExpression;
            }
            set
            {
				valueExpression = (string)OnPropertySet("ValueExpression", value);
			}
        }

        #endregion ValueExpression 
		
		/// <summary>
        /// <para>Provide an SQL query with two columns of the same information source type, Value and Name (order can be different). Value is the value for the pick list items and Name is the text for the pick list items. Omit groups.</para>
        /// </summary>
		[LengthAttribute(1000)]
		public string AllowedValuesExpression
		{
            get
			{
                this.OnPropertyGet();
                return allowedValuesExpression;
            }
            set
            {
				allowedValuesExpression = (string)OnPropertySet("AllowedValuesExpression", value);
			}
        }
        
        public bool AllowedValuesExpressionIsDynamic
        {
            get
            {
                this.OnPropertyGet();
				// A '<%=' anywhere in the expression marks it as a template, matching the start
				// delimiter set on the evaluator in GetAllowedValuesExpression. A null or empty
				// expression counts as static.
				return !String.IsNullOrEmpty(allowedValuesExpression) && allowedValuesExpression.IndexOf("<%=") >= 0;
            }
        }

        #region Children 

		[Generated]
		public ReportSchemaColumnList Children
		{
			get
			{
				this.OnPropertyGet();
				return children;
			}
		}

        #endregion Children 
		
		/// <summary>
        /// <para>Determined whether or not this column is selected in the final SQL query. </para>
        /// </summary>
		[Generated(KeepComments=true)]
		[RequiredAttribute()]
		public bool IsSelectColumn
		{
            get
			{
                this.OnPropertyGet();
                return isSelectColumn;
            }
            set
            {
				isSelectColumn = (bool)OnPropertySet("IsSelectColumn", value);
			}
        }
		
		/// <summary>
        /// <para>Determined whether this column is a filterable column. </para>
        /// </summary>
		[Generated(KeepComments=true)]
		[RequiredAttribute()]
		public bool IsFilterColumn
		{
            get
			{
                this.OnPropertyGet();
                return isFilterColumn;
            }
            set
            {
				isFilterColumn = (bool)OnPropertySet("IsFilterColumn", value);
			}
        }
		
		/// <summary>
        /// <para>Determines whether this column is used in the final SQL query as a parameterized value. </para>
        /// </summary>
		[Generated(KeepComments=true)]
		[RequiredAttribute()]
		public bool IsParameterColumn
		{
            get
			{
                this.OnPropertyGet();
                return isParameterColumn;
            }
            set
            {
				isParameterColumn = (bool)OnPropertySet("IsParameterColumn", value);
			}
        }
		
		/// <summary>
        /// <para>This column should be used to group the records. </para>
        /// </summary>
		[Generated(KeepComments=true)]
		[RequiredAttribute()]
		public bool IsGroupColumn
		{
            get
			{
                this.OnPropertyGet();
                return isGroupColumn;
            }
            set
            {
				isGroupColumn = (bool)OnPropertySet("IsGroupColumn", value);
			}
        }
		
		/// <summary>
        /// <para>Determines whether this column is an ordering column. </para>
        /// </summary>
		[Generated(KeepComments=true)]
		[RequiredAttribute()]
		public bool IsOrderColumn
		{
            get
			{
                this.OnPropertyGet();
                return isOrderColumn;
            }
            set
            {
				isOrderColumn = (bool)OnPropertySet("IsOrderColumn", value);
			}
        }
		
		/// <summary>
        /// <para>Determines where this column can be in the ordering of the columns. </para>
        /// </summary>
		[Generated(KeepComments=true)]
		[RequiredAttribute()]
		public int Sequence
		{
            get
			{
                this.OnPropertyGet();
                return sequence;
            }
            set
            {
				sequence = (int)OnPropertySet("Sequence", value);
			}
        }
		
		[LengthAttribute(1000)]
		[Generated(KeepComments=true)]
		public string LinkFormat
		{
            get
			{
                this.OnPropertyGet();
                return linkFormat;
            }
            set
            {
				linkFormat = (string)OnPropertySet("LinkFormat", value);
			}
        }
		
		[Generated(KeepComments=true)]
		[RequiredAttribute()]
		public bool IsAggregated
		{
            get
			{
                this.OnPropertyGet();
                return isAggregated;
            }
            set
            {
				isAggregated = (bool)OnPropertySet("IsAggregated", value);
			}
        }
		
		[Generated(KeepComments=true)]
		[RequiredAttribute()]
		public ReportSchemaDataType DataType
		{
            get
			{
                this.OnPropertyGet();
                return dataType;
            }
            set
            {
				dataType = (ReportSchemaDataType)OnPropertySet("DataType", value);
			}
        }
		
		[Generated(KeepComments=true)]
		[OwnerAttribute()]
		public ReportSchemaTable Table
		{
            get
			{
                this.OnPropertyGet();
                // Owner of this column; SampleValue reads its TableExpression and Parameters, and
                // CanUserView asks it for rights.
                return table;
            }
            set
            {
				table = (ReportSchemaTable)OnPropertySet("Table", value);
			}
        }

		[Generated]
		public ReportSchemaColumn Parent
		{
			get
			{
				this.OnPropertyGet();
				return parent;
			}
			set
			{
				parent = (ReportSchemaColumn)OnPropertySet("Parent", value);
			}
		}
        #endregion Property Accessors
        
        #region Data Access
        
		[Generated(KeepComments=true)]
		protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction { get { return OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData.Transaction; } }
		
		[Generated(KeepComments=true)]
		public static ReportSchemaColumn GetInstance(string id) { return (ReportSchemaColumn) BusinessObject.GetInstance(typeof(ReportSchemaColumn), id); }
		[Generated(KeepComments=true)]
		public static ReportSchemaColumn GetInstance(Guid id) { return (ReportSchemaColumn) BusinessObject.GetInstance(typeof(ReportSchemaColumn), id); }

		/// <param name="data">The data record containing the values to be loaded into the object.</param>
		/// <seealso cref="OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData" />
        [Generated(KeepComments=true)]
		protected override void OnInit(IDataRecord data)
		{
			// Every value is read by column name, so column order in the record does not matter.
			// The data type is resolved from a single character code, and the table and parent
			// from Guids.
			this.width = data.GetDecimal(data.GetOrdinal("width"));
			this.displayExpression = data.GetString(data.GetOrdinal("displayExpression"));
			this.linkExpression = data.GetString(data.GetOrdinal("linkExpression"));
			this.name = data.GetString(data.GetOrdinal("name"));
			this.valueExpression = data.GetString(data.GetOrdinal("valueExpression"));
			this.allowedValuesExpression = data.GetString(data.GetOrdinal("allowedValuesExpression"));
			this.isSelectColumn = data.GetBoolean(data.GetOrdinal("isSelectColumn"));
			this.isFilterColumn = data.GetBoolean(data.GetOrdinal("isFilterColumn"));
			this.isParameterColumn = data.GetBoolean(data.GetOrdinal("isParameterColumn"));
			this.isGroupColumn = data.GetBoolean(data.GetOrdinal("isGroupColumn"));
			this.isOrderColumn = data.GetBoolean(data.GetOrdinal("isOrderColumn"));
			this.sequence = data.GetInt32(data.GetOrdinal("sequence"));
			this.linkFormat = data.GetString(data.GetOrdinal("linkFormat"));
			this.isAggregated = data.GetBoolean(data.GetOrdinal("isAggregated"));
			this.dataType = ReportSchemaDataType.GetInstance(data.GetChar(data.GetOrdinal("schemaDataType")));
			this.table = ReportSchemaTable.GetInstance(data.GetGuid(data.GetOrdinal("schemaTable")));
		    this.orderExpression = data.GetString(data.GetOrdinal("orderExpression"));
		    this.description = data.GetString(data.GetOrdinal("description"));
			// Resolves through this class's own GetInstance(Guid).
			this.parent = GetInstance(data.GetGuid(data.GetOrdinal("parentSchemaColumn")));
		}

		/// <param name="ids">A list of ids or <see langword="null" />.</param>
        /// <returns>The data records for the corresponding table in the database.</returns>
		/// <seealso cref="OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData" />
		[Generated(KeepComments=true)]
		protected override IDataReader GetData(OBSAVEL.ComponentModel.BusinessObject.IdentifierList ids)
		{
			return OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData.GetRecords(ids);
		}
		
		/// <seealso cref="OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData" />
		[Generated]
		protected override void OnInsert()
		{
			// Passes fields, not properties, so the Width flag is stored unchanged. A missing
			// table or parent is sent as GuidNull and a missing data type as '\0'. The arguments
			// are positional, and the data layer returns the new Id.
			Id = OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData.InsertRecord(this.name, this.table == null ? DataConverter.GuidNull : this.table.Id, this.dataType == null ? '\0' : this.dataType.Id, this.displayExpression, this.valueExpression, this.orderExpression, this.linkExpression, this.linkFormat, this.isSelectColumn, this.isFilterColumn, this.isParameterColumn, this.isGroupColumn, this.isOrderColumn, this.isAggregated, this.allowedValuesExpression, this.sequence, this.width, this.description, this.parent == null ? DataConverter.GuidNull : this.parent.Id);
		}
		
		/// <seealso cref="OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData" />
		[Generated]
		protected override void OnUpdate()
		{
			// Same argument list as the insert, preceded by Id; the two lists need to stay in
			// step.
			OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData.UpdateRecord(this.Id, this.name, this.table == null ? DataConverter.GuidNull : this.table.Id, this.dataType == null ? '\0' : this.dataType.Id, this.displayExpression, this.valueExpression, this.orderExpression, this.linkExpression, this.linkFormat, this.isSelectColumn, this.isFilterColumn, this.isParameterColumn, this.isGroupColumn, this.isOrderColumn, this.isAggregated, this.allowedValuesExpression, this.sequence, this.width, this.description, this.parent == null ? DataConverter.GuidNull : this.parent.Id);
		}

		/// <seealso cref="OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData" />
		[Generated(KeepComments=true)]
		protected override void OnDelete()
		{
			OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData.DeleteRecord(this.Id);
		}
		
        #endregion Data Access
        

		//
		// Aspect/Event Stuff
		//
		[DataContract]
		public class GetAllowedValuesEvent : ExoRule.Event<GetAllowedValuesEvent, ReportSchemaColumn>
        {
            private string groupName;
            private string value;
            private GetAllowedValuesResponse response;

            [DataMember(Name = "groupName")]
            public string GroupName
            {
                get { return groupName; }
                set { groupName = value; }
            }

            [DataMember(Name = "value")]
            public string Value
            {
                get { return value; }
                set { this.value = value; }
            }

            /// <summary>
            /// Private but marked DataMember, so it is still serialized back to the caller.
            /// </summary>
            [DataMember(Name = "response")]
            private GetAllowedValuesResponse Response
            {
                get { return response; }
                set { response = value; }
            }
        
            protected override void OnInvoke(ReportSchemaColumn column)
            {
                // Created before any check, so a column with no allowed values still returns empty
                // Groups and Values lists.
                Response = new GetAllowedValuesResponse();

                ReportSchemaAllowedValueList values = column.AllowedValueGroups;
                if (values == null)
                    return;
                // Follows the first entry down while it is a group and records each list's
                // GroupName, so Groups lists the level names from top to bottom. With ungrouped
                // data the first entry is a value and nothing is added.
                while (values.Count > 0 && values[0] is ReportSchemaAllowedValueGroup)
                {
                    Response.Groups.Add(values.GroupName);
                    values = ((ReportSchemaAllowedValueGroup)values[0]).Values;
                }
                values = column.AllowedValueGroups;
                // Value is a '|'-separated path of group Ids, one per level, and each segment
                // selects the matching group in the current list. Example: 'Europe|France' moves
                // from the top list into Europe, then into France. A segment with no match leaves
                // the position unchanged.
                foreach (string groupValue in Value.Split('|'))
                {
                    foreach (ReportSchemaAllowedValue group in values)
                    {
                        if (group.Id == groupValue)
                        {
                            values = ((ReportSchemaAllowedValueGroup)group).Values;
                            break;
                        }
                    }
                }
                // Returns the entries at the level reached, groups or values alike, as Id and Name
                // pairs.
                foreach (ReportSchemaAllowedValue value in values)
                {
                    Response.Values.Add(new AllowedValue() { Id = value.Id, Name = value.Name });
                }
            }

            [DataContract]
            public class AllowedValue
            {
                private string id;
                private string name;
                [DataMember]
                public string Id
                {
                    get { return id; }
                    set { id = value; }
                }
                [DataMember]
                public string Name
                {
                    get { return name; }
                    set { name = value; }
                }
            }

            [DataContract]
            public class GetAllowedValuesResponse
            {
                private IList<string> groups;
                private IList<AllowedValue> values;
                [DataMember]
                public IList<string> Groups
                {
                    get { return groups; }
                    set { groups = value; }
                }
                [DataMember]
                public IList<AllowedValue> Values
                {
                    get { return values; }
                    set { values = value; }
                }
                public GetAllowedValuesResponse()
                {
                    Groups = new List<string>();
                    Values = new List<AllowedValue>();
                }
            }
        }
	}
}

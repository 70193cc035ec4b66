#pragma warning disable 1591

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Typed list of schema columns; the typed members cast to ReportSchemaColumn and defer to the
	/// base list.
	/// </summary>
	[global::System.Serializable]
	[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
	public class ReportSchemaColumnList  : global::OBSAVEL.ComponentModel.GuidBusinessObjectList
	{
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		static global::OBSAVEL.ComponentModel.LoadingHint AssumePartialDataHint;
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaColumnList ()
		{
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaColumnList (global::System.Data.IDataReader data)
		{
			// Lists built from loaders or readers use the hint that assumes partial data for
			// ReportSchemaColumn.
			this.LoadingHint = AssumePartialDataHint;
	global::OBSAVEL.ComponentModel.BusinessObjectList.Load ( this, typeof (global::OBSAVEL.Reporting.Design.ReportSchemaColumn), data);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaColumnList (global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader): base ( loader)
		{
			this.LoadingHint = AssumePartialDataHint;
		}

		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaColumnList (global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader,
			string ownerPropertyName): base ( loader, ownerPropertyName)
		{
			this.LoadingHint = AssumePartialDataHint;
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaColumnList (global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, global::OBSAVEL.ComponentModel.BusinessObject.ListPersister updater): base ( loader, updater)
		{
			this.LoadingHint = AssumePartialDataHint;
		}

		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaColumnList (global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, global::OBSAVEL.ComponentModel.BusinessObject.ListPersister adder, global::OBSAVEL.ComponentModel.BusinessObject.ListPersister remover): base ( loader, adder, remover)
		{
			this.LoadingHint = AssumePartialDataHint;
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new global::OBSAVEL.Reporting.Design.ReportSchemaColumn this [int index]
		{
			get
			{
				return ((global::OBSAVEL.Reporting.Design.ReportSchemaColumn) (base [index]));
			}
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new global::OBSAVEL.Reporting.Design.ReportSchemaColumn this [global::System.Guid id]
		{
			get
			{
				return ((global::OBSAVEL.Reporting.Design.ReportSchemaColumn) (base [id]));
			}
		}

		/// <summary>
		/// Finds a column by value expression, ignoring case, or null. An exact match wins; after
		/// that a column whose expression starts with the {this}. prefix matches on what follows
		/// the prefix.
		/// </summary>
		public ReportSchemaColumn this[string valueExpression]
		{
			get
			{
				const string thisPrefix = "{this}.";
				foreach (ReportSchemaColumn column in this)
				{
					if (string.Compare(column.ValueExpression, valueExpression, true) == 0)
						return column;
				}
				foreach (ReportSchemaColumn column in this)
				{
					if (column.ValueExpression.StartsWith(thisPrefix) &&
						string.Compare(column.ValueExpression.Substring(thisPrefix.Length), valueExpression, true) == 0)
						return column;
				}
				return null;
			}
		}

		[global::OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments = true)]
		protected override global::OBSAVEL.ComponentModel.ITransactionProvider Transaction
		{
			get
			{
				return global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData.Transaction;
			}
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new int Add (global::OBSAVEL.Reporting.Design.ReportSchemaColumn item)
		{
			return base.Add (item);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new bool Contains (global::OBSAVEL.Reporting.Design.ReportSchemaColumn item)
		{
			return base.Contains (item);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new int IndexOf (global::OBSAVEL.Reporting.Design.ReportSchemaColumn item)
		{
			return base.IndexOf (item);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new void Insert (int index, global::OBSAVEL.Reporting.Design.ReportSchemaColumn item)
		{
			base.Insert (index, item);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new void Remove (global::OBSAVEL.Reporting.Design.ReportSchemaColumn item)
		{
			base.Remove (item);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new void RemoveAt (int index)
		{
			base.RemoveAt (index);
		}
		/// <summary>
		/// Builds the shared loading hint once, covering ReportSchemaColumn items only.
		/// </summary>
		static  ReportSchemaColumnList ()
		{
			global::System.Type[] items = new global::System.Type[] {typeof (global::OBSAVEL.Reporting.Design.ReportSchemaColumn)};
			AssumePartialDataHint = new global::OBSAVEL.ComponentModel.LoadingHint ( items);
		}
	}
}
namespace OBSAVEL.Reporting.WebUI
{
	/// <summary>
	/// Base for grid columns that build editor controls per data row from the bound ReportColumn.
	/// </summary>
	public  abstract   class BaseReportColumn  : global::System.Web.UI.WebControls.DataGridColumn
	{
		public BaseReportColumn ()
		{
		}
		
		public override void InitializeCell (global::System.Web.UI.WebControls.TableCell cell, int columnIndex, global::System.Web.UI.WebControls.ListItemType itemType)
		{
			base.InitializeCell (cell, columnIndex, itemType );
			// Only data rows get editors; the work waits until the cell's Init, once it sits in
			// its row.
			if (itemType == global::System.Web.UI.WebControls.ListItemType.Item || itemType == global::System.Web.UI.WebControls.ListItemType.AlternatingItem || itemType == global::System.Web.UI.WebControls.ListItemType.SelectedItem)
			cell.Init += new System.EventHandler ( this.container_Init );
		}
		
		void container_Init (object sender, System.EventArgs e)
		{
			int index = ((global::System.Web.UI.WebControls.DataGridItem) ((global::System.Web.UI.Control) (sender)).NamingContainer).ItemIndex;
			// The row index picks the ReportColumn from the editor's data source, which must be an
			// IList indexed like the grid rows.
			global::OBSAVEL.Reporting.Design.ReportColumn column = ((global::OBSAVEL.Reporting.Design.ReportColumn) (((global::System.Collections.IList) ((global::OBSAVEL.Reporting.WebUI.ReportColumnEditor) ((global::System.Web.UI.Control) (sender)).NamingContainer.NamingContainer).DataSource) [index]));
			this.CreateEditorControls ( column, ((global::System.Web.UI.WebControls.TableCell) (sender)));
		}
		
		/// <summary>
		/// Called once per data row cell with the bound column and the cell to fill.
		/// </summary>
		protected abstract void CreateEditorControls (global::OBSAVEL.Reporting.Design.ReportColumn column, global::System.Web.UI.WebControls.TableCell cell);
	}
}
namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Typed list of summary functions; unlike the schema column list it sets no loading hint.
	/// </summary>
	[global::System.Serializable]
	[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
	public class ReportSchemaSummaryFunctionList  : global::OBSAVEL.ComponentModel.GuidBusinessObjectList
	{
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaSummaryFunctionList ()
		{
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaSummaryFunctionList (global::System.Data.IDataReader data)
		{
	global::OBSAVEL.ComponentModel.BusinessObjectList.Load ( this, typeof (global::OBSAVEL.Reporting.Design.ReportSchemaSummaryFunction), data);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaSummaryFunctionList (global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader): base ( loader)
		{
		}

		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaSummaryFunctionList (global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader,
			string ownerPropertyName): base ( loader, ownerPropertyName)
		{
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaSummaryFunctionList (global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, global::OBSAVEL.ComponentModel.BusinessObject.ListPersister updater): base ( loader, updater)
		{
		}

		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaSummaryFunctionList (global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader, global::OBSAVEL.ComponentModel.BusinessObject.ListPersister adder, global::OBSAVEL.ComponentModel.BusinessObject.ListPersister remover): base ( loader, adder, remover)
		{
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new global::OBSAVEL.Reporting.Design.ReportSchemaSummaryFunction this [int index]
		{
			get
			{
				return ((global::OBSAVEL.Reporting.Design.ReportSchemaSummaryFunction) (base [index]));
			}
		}

		/// <summary>
		/// Finds a function by exact, case sensitive name; returns the first match, or null if
		/// none.
		/// </summary>
		public ReportSchemaSummaryFunction this[string name]
		{
			get
			{
				foreach (ReportSchemaSummaryFunction function in this)
				{
					if (function.Name == name)
						return function;
				}
				return null;
			}
		}

		[global::OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments = true)]
		protected override global::OBSAVEL.ComponentModel.ITransactionProvider Transaction
		{
			get
			{
				return global::OBSAVEL.Reporting.Design.Data.ReportSchemaSummaryFunctionData.Transaction;
			}
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new int Add (global::OBSAVEL.Reporting.Design.ReportSchemaSummaryFunction item)
		{
			return base.Add (item);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new bool Contains (global::OBSAVEL.Reporting.Design.ReportSchemaSummaryFunction item)
		{
			return base.Contains (item);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new int IndexOf (global::OBSAVEL.Reporting.Design.ReportSchemaSummaryFunction item)
		{
			return base.IndexOf (item);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new void Insert (int index, global::OBSAVEL.Reporting.Design.ReportSchemaSummaryFunction item)
		{
			base.Insert (index, item);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new void Remove (global::OBSAVEL.Reporting.Design.ReportSchemaSummaryFunction item)
		{
			base.Remove (item);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new void RemoveAt (int index)
		{
			base.RemoveAt (index);
		}
		
		/// <summary>
		/// Sorts by the named property in the given direction, passing through to the base list.
		/// </summary>
		public new void Sort (string property, bool ascending)
		{
			base.Sort (property, ascending);
		}
	}
}

#pragma warning restore 1591

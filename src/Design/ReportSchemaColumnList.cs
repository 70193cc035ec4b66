#pragma warning disable 1591

namespace OBSAVEL.Reporting.Design
{
	[global::System.Serializable]
	[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
	public class ReportSchemaColumnList  : global::OBSAVEL.ComponentModel.GuidBusinessObjectList
	{
		/// <summary>
		/// Shared by all instances and set in the static constructor, so it is ready before any
		/// instance exists.
		/// </summary>
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		static global::OBSAVEL.ComponentModel.LoadingHint AssumePartialDataHint;
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaColumnList ()
		{
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaColumnList (global::System.Data.IDataReader data)
		{
			// Set ahead of Load, so the hint is in place while the rows are loaded.
			this.LoadingHint = AssumePartialDataHint;
	global::OBSAVEL.ComponentModel.BusinessObjectList.Load ( this, typeof (global::OBSAVEL.Reporting.Design.ReportSchemaColumn), data);
		}
		
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public ReportSchemaColumnList (global::OBSAVEL.ComponentModel.BusinessObject.ListLoader loader): base ( loader)
		{
			// The loader overloads also set the hint, after the base constructor has taken the
			// delegates.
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
		
		/// <summary>
		/// Read-only, unlike the indexer of ReportOrderColumnList.
		/// </summary>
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
		/// Looks up by value expression, ignoring case, in two passes, so an exact match always
		/// beats a prefixed one. Example: for "Name", a column whose ValueExpression is
		/// "{this}.name" is found in the second pass unless another column has "name" exactly.
		/// Returns null when neither pass matches.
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
					// StartsWith here is case-sensitive, so a column starting with "{THIS}." keeps
					// its prefix and is matched only in the first pass.
					if (column.ValueExpression.StartsWith(thisPrefix) &&
						string.Compare(column.ValueExpression.Substring(thisPrefix.Length), valueExpression, true) == 0)
						return column;
				}
				return null;
			}
		}

		/// <summary>
		/// Work on this list runs under the provider of ReportSchemaColumnData.
		/// </summary>
		[global::OBSAVEL.ComponentModel.GeneratedAttribute(KeepComments = true)]
		protected override global::OBSAVEL.ComponentModel.ITransactionProvider Transaction
		{
			get
			{
				return global::OBSAVEL.Reporting.Design.Data.ReportSchemaColumnData.Transaction;
			}
		}
		
		/// <summary>
		/// Add, Contains, IndexOf, Insert, Remove and RemoveAt only forward to the base, giving
		/// them ReportSchemaColumn signatures.
		/// </summary>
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
		/// Runs once before the type's first use and builds the hint from a one-element type array.
		/// </summary>
		static  ReportSchemaColumnList ()
		{
			global::System.Type[] items = new global::System.Type[] {typeof (global::OBSAVEL.Reporting.Design.ReportSchemaColumn)};
			AssumePartialDataHint = new global::OBSAVEL.ComponentModel.LoadingHint ( items);
		}
	}
}

#pragma warning restore 1591

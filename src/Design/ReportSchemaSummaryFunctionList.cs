/*
 * Keeps a typed list of ReportSchemaSummaryFunction objects on top of GuidBusinessObjectList. The
 * constructors either load the items straight from a data reader or hand loader and persister
 * delegates to the base list. The typed members cast to or pass through to the base members. The
 * string indexer finds a function by name with a linear scan. The list reports
 * ReportSchemaSummaryFunctionData's transaction provider as its own.
 */
#pragma warning disable 1591

namespace OBSAVEL.Reporting.Design
{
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
	// Unlike the other constructors, this one passes nothing to a base constructor; it fills this
	// list from the reader with items of the ReportSchemaSummaryFunction type.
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
		
		/// <summary>
		/// These members are declared new, not override, so a caller holding the list as its base
		/// type reaches the untyped base members instead.
		/// </summary>
		[global::OBSAVEL.ComponentModel.GeneratedAttribute()]
		public virtual new global::OBSAVEL.Reporting.Design.ReportSchemaSummaryFunction this [int index]
		{
			get
			{
				// A null entry passes the cast, but an item of another type put in through the
				// base list makes the cast throw.
				return ((global::OBSAVEL.Reporting.Design.ReportSchemaSummaryFunction) (base [index]));
			}
		}

		/// <summary>
		/// Looks up the function by its Name.
		/// </summary>
		public ReportSchemaSummaryFunction this[string name]
		{
			get
			{
				foreach (ReportSchemaSummaryFunction function in this)
				{
					// The string == comparison is ordinal and case-sensitive, so "Sum" does not
					// match "sum". If two items share a name, the first one in list order is
					// returned.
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
				// Uses the same provider as the summary function data class, not one of its own.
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
		
		public new void Sort (string property, bool ascending)
		{
			base.Sort (property, ascending);
		}
	}
}

#pragma warning restore 1591

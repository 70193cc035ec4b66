/*
 * Typed list of ReportFilterValue items that belong to a ReportFilterColumn, built on
 * GuidBusinessObjectList. The generated members cast the base indexers and pass add, insert and
 * remove straight to the base. The hand-written Add overloads create a value bound to the owning
 * column before adding it, and ToString joins the items into a phrase separated by "or".
 */
#pragma warning disable 1591


using System;
using System.Data;
using System.Text;
using OBSAVEL;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Reporting.Design.Data;
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.DataPortal;


namespace OBSAVEL.Reporting.Design
{
	[Serializable()]	
	[Generated]
	public class ReportFilterValueList : GuidBusinessObjectList
	{        

        #region Method Overrides

        public override string ToString()
        {
            if (Count == 0) return "";

            // Each item is followed by ", or ", and the trailing five-character separator is then
            // cut off. For items A and B this builds "A, or B, or " and trims it to "A, or B". Ten
            // characters per item is only the starting capacity.
            StringBuilder s = new StringBuilder(Count * 10);
            foreach (BusinessObject b in this) s.Append(b).Append(", or ");
            s.Length -= 5;
            return s.ToString();
        }

        #endregion


		#region Constructors

		[Generated]
		public ReportFilterValueList()
		{
		}

		[Generated]
		public ReportFilterValueList(IDataReader data)
		{
			Load(this, typeof(ReportFilterValue), data);
		}
		#endregion

		#region DOM Loader

		[Generated]
		public ReportFilterValueList(BusinessObject.ListLoader loader) : base(loader)
		{
		}

		[Generated]
		public ReportFilterValueList(BusinessObject.ListLoader loader, string ownerPropertyName) : base(loader, ownerPropertyName)
		{
		}

		[Generated]
		public ReportFilterValueList(BusinessObject.ListLoader loader,BusinessObject.ListPersister updater) : base(loader,updater)
		{
		}

		[Generated]
		public ReportFilterValueList(BusinessObject.ListLoader loader,BusinessObject.ListPersister adder,BusinessObject.ListPersister remover) : base(loader,adder,remover)
		{
		}
		#endregion

		#region Public Methods

		[Generated]
		public virtual new ReportFilterValue this[int index]
		{
			get { return (ReportFilterValue)base[index]; }
		}

		[Generated]
		public virtual new ReportFilterValue this[System.Guid id]
		{
			get { return (ReportFilterValue)base[id]; }
		}
		#endregion

        #region Protected Properties

		[Generated(KeepComments=true)]
		protected override ITransactionProvider Transaction
		{
			get {return ReportFilterValueData.Transaction;}
		}
		#endregion

		#region Public Methods

		[Generated]
		public virtual int Add(ReportFilterValue item)
		{
			return base.Add(item);
		}

        public int Add(string value)
        {
            // Owner must be a ReportFilterColumn, or the cast throws InvalidCastException. The new
            // item is bound to that column before its value expression is set.
            ReportFilterValue item = new ReportFilterValue((ReportFilterColumn)Owner);
            item.ValueExpression = value;
            return Add(item);
        }

        public int Add(ReportSchemaAllowedValue value)
        {
            ReportFilterValue item = new ReportFilterValue((ReportFilterColumn)Owner);
            // The allowed value's Id becomes the expression and its IsDynamic flag is copied, so a
            // dynamic allowed value stays dynamic in the filter.
            item.ValueExpression = value.Id;
            item.IsDynamic = value.IsDynamic;
            return Add(item);
        }

        public int Add()
        {
            return Add(new ReportFilterValue((ReportFilterColumn)Owner));
        }

		[Generated]
		public virtual bool Contains(ReportFilterValue item)
		{
			return base.Contains(item);
		}

        /// <summary>
        /// Linear scan comparing ValueExpression with ordinal string equality. A null argument
        /// matches only items whose expression is null.
        /// </summary>
        public bool Contains(string valueExpression)
        {
            foreach (ReportFilterValue value in this)
                if (value.ValueExpression == valueExpression) return true;
            return false;
        }

		[Generated]
		public virtual int IndexOf(ReportFilterValue item)
		{
			return base.IndexOf(item);
		}

		[Generated]
		public virtual void Insert(int index, ReportFilterValue item)
		{
			base.Insert(index, item);
		}

		[Generated]
		public virtual void Remove(ReportFilterValue item)
		{
			base.Remove(item);
		}

		[Generated]
		public virtual void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}
		#endregion
	}
}

#pragma warning restore 1591

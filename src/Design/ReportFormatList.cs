namespace OBSAVEL.Reporting.Design
{
    using System;
    using System.Data;
	using System.Collections.Generic;
	using OBSAVEL.ComponentModel;
	using OBSAVEL.Data;
	using OBSAVEL.Reporting.Design.Data;

    /// <summary>
    /// List class that can hold many ReportFormat objects.
    /// </summary>
    [Serializable()]
    [Generated()]
    public class ReportFormatList: BusinessObjectList
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        [Generated()]
        public ReportFormatList ()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="data">Data to fill list with.</param>
		[Generated()]
        public ReportFormatList (IDataReader data)
        {
			// This constructor passes no loader or persister to the base and fills the list from
			// the reader instead. The type handed to Load must stay ReportFormat, since the
			// indexer casts each stored item to it.
			Load(this, typeof(ReportFormat), data);
        }

        /// <summary>
        /// Primary constructor.
        /// </summary>
        /// <param name="loader">Method to populate items in the list.</param>
		[Generated()]
        public ReportFormatList (ListLoader loader)
            : base (loader)
        {
        }

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="loader">Method to populate items in the list.</param>
        /// <param name="ownerPropertyName">Property name of the parent containing the list.</param>
		[Generated()]
        public ReportFormatList (ListLoader loader, string ownerPropertyName)
            : base (loader, ownerPropertyName)
        {
        }

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="loader">Method to populate items in the list.</param>
        /// <param name="updater">Method that knows how to update data.</param>
		[Generated()]
        public ReportFormatList (ListLoader loader, ListPersister updater)
            : base (loader, updater)
        {
        }

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="loader">Method to populate items in the list.</param>
        /// <param name="adder">Method that knows how to insert data.</param>
        /// <param name="remover">Method that knows how to remove data.</param>
		[Generated()]
        public ReportFormatList (ListLoader loader, ListPersister adder, ListPersister remover)
            : base (loader, adder, remover)
        {
        }





            /// <summary>
            /// Returns the ReportFormat object at the specified index.
            /// </summary>
            /// <param name="index">List index of the ReportFormat object to return.</param>
            [Generated()]
            new public virtual ReportFormat this[int index]
            {
                get
                {
                    // The cast throws InvalidCastException if another type was stored through the
                    // untyped base members, which this hiding indexer cannot block.
                    return (ReportFormat) base[index];
                }
                set
                {
                    // Only this typed setter restricts values to ReportFormat. A caller holding a
                    // BusinessObjectList reference uses the base indexer, because this one hides
                    // it and does not override it.
                    base[index] = value;
                }
            }




		/// <summary>
        /// Transaction property.
		/// </summary>
		[Generated(KeepComments = true)]
		protected override ITransactionProvider Transaction
		{
            // This is fetched from the data class on each access, not stored per instance. All
            // ReportFormatList objects share whatever provider ReportFormatData exposes when the
            // property is read.
            get { return ReportFormatData.Transaction; }
		}



            /// <summary>
            /// Adds a ReportFormat object to the end of the list.
            /// </summary>
            /// <param name="item">The ReportFormat object to add.</param>
            [Generated()]
            new virtual public int Add(ReportFormat item)
            {
                // Declared with new, this typed overload applies only when the compile-time type
                // is ReportFormatList. Contains, IndexOf, Insert, Remove and RemoveAt below follow
                // the same rule.
                return base.Add(item);
            }

            /// <summary>
            /// Returns a flag indicating if the list contains the specified ReportFormat object.
            /// </summary>
            /// <param name="item">The ReportFormat object to look for in the list.</param>
            [Generated()]
            new virtual public bool Contains(ReportFormat item)
            {
                return base.Contains(item);
            }

            /// <summary>
            /// Returns the index of the specified ReportFormat object.
            /// </summary>
            /// <param name="item">The ReportFormat object to look for in the list.</param>
            [Generated()]
            new virtual public int IndexOf(ReportFormat item)
            {
                return base.IndexOf(item);
            }

            /// <summary>
            /// Insert a ReportFormat object into the list at the specified index.
            /// </summary>
            /// <param name="index">Index to insert the object at.</param>
            /// <param name="item">The ReportFormat object to insert.</param>
            [Generated()]
            new virtual public void Insert(int index, ReportFormat item)
            {
                // Anything inserted is cast to ReportFormat on every read through the indexer, so
                // only ReportFormat values should reach the base list.
                base.Insert(index, item);
            }

            /// <summary>
            /// Removes a ReportFormat object from the list at the specified index.
            /// </summary>
            /// <param name="item">The ReportFormat to remove from the list.</param>
            [Generated()]
            new virtual public void Remove(ReportFormat item)
            {
                base.Remove(item);
            }

            /// <summary>
            /// Removes the ReportFormat object at the specified index.
            /// </summary>
            /// <param name="index">The index of the ReportFormat to remove from the list.</param>
            [Generated()]
            new virtual public void RemoveAt(int index)
            {
                // This forwards straight to the base, so index range checks and any removal
                // persisting belong to BusinessObjectList.
                base.RemoveAt(index);
            }


	}
	
}

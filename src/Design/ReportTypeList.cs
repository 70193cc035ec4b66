namespace OBSAVEL.Reporting.Design
{
    using System;
    using System.Data;
	using System.Collections.Generic;
	using OBSAVEL.ComponentModel;
	using OBSAVEL.Data;
	using OBSAVEL.Reporting.Design.Data;

    /// <summary>
    /// List class that can hold many ReportType objects.
    /// </summary>
    [Serializable()]
    [Generated()]
    public class ReportTypeList: BusinessObjectList
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        [Generated()]
        public ReportTypeList ()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="data">Data to fill list with.</param>
		[Generated()]
        public ReportTypeList (IDataReader data)
        {
			// This constructor gives the base no loader or persister and fills the list from the
			// reader instead. The type passed to Load must remain ReportType, because the indexer
			// casts each item to it.
			Load(this, typeof(ReportType), data);
        }

        /// <summary>
        /// Primary constructor.
        /// </summary>
        /// <param name="loader">Method to populate items in the list.</param>
		[Generated()]
        public ReportTypeList (ListLoader loader)
            : base (loader)
        {
        }

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="loader">Method to populate items in the list.</param>
        /// <param name="ownerPropertyName">Property name of the parent containing the list.</param>
		[Generated()]
        public ReportTypeList (ListLoader loader, string ownerPropertyName)
            : base (loader, ownerPropertyName)
        {
        }

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="loader">Method to populate items in the list.</param>
        /// <param name="updater">Method that knows how to update data.</param>
		[Generated()]
        public ReportTypeList (ListLoader loader, ListPersister updater)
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
        public ReportTypeList (ListLoader loader, ListPersister adder, ListPersister remover)
            : base (loader, adder, remover)
        {
        }





            /// <summary>
            /// Returns the ReportType object at the specified index.
            /// </summary>
            /// <param name="index">List index of the ReportType object to return.</param>
            [Generated()]
            new public virtual ReportType this[int index]
            {
                get
                {
                    // The cast throws InvalidCastException if another type was stored through the
                    // untyped base members, which this hiding indexer cannot stop.
                    return (ReportType) base[index];
                }
                set
                {
                    // Only this typed setter restricts values to ReportType. Through a
                    // BusinessObjectList reference the base indexer is used, since this one hides
                    // it rather than overriding it.
                    base[index] = value;
                }
            }




		/// <summary>
        /// Transaction property.
		/// </summary>
		[Generated(KeepComments = true)]
		protected override ITransactionProvider Transaction
		{
            // This is taken from the data class on every access and not cached. Each
            // ReportTypeList uses whatever provider ReportTypeData exposes at that moment.
            get { return ReportTypeData.Transaction; }
		}



            /// <summary>
            /// Adds a ReportType object to the end of the list.
            /// </summary>
            /// <param name="item">The ReportType object to add.</param>
            [Generated()]
            new virtual public int Add(ReportType item)
            {
                // Declared with new, this typed overload is picked only when the compile-time type
                // is ReportTypeList. Contains, IndexOf, Insert, Remove and RemoveAt below behave
                // alike.
                return base.Add(item);
            }

            /// <summary>
            /// Returns a flag indicating if the list contains the specified ReportType object.
            /// </summary>
            /// <param name="item">The ReportType object to look for in the list.</param>
            [Generated()]
            new virtual public bool Contains(ReportType item)
            {
                return base.Contains(item);
            }

            /// <summary>
            /// Returns the index of the specified ReportType object.
            /// </summary>
            /// <param name="item">The ReportType object to look for in the list.</param>
            [Generated()]
            new virtual public int IndexOf(ReportType item)
            {
                return base.IndexOf(item);
            }

            /// <summary>
            /// Insert a ReportType object into the list at the specified index.
            /// </summary>
            /// <param name="index">Index to insert the object at.</param>
            /// <param name="item">The ReportType object to insert.</param>
            [Generated()]
            new virtual public void Insert(int index, ReportType item)
            {
                // Inserted items are cast to ReportType on every read through the indexer, so only
                // ReportType values should reach the base list.
                base.Insert(index, item);
            }

            /// <summary>
            /// Removes a ReportType object from the list at the specified index.
            /// </summary>
            /// <param name="item">The ReportType to remove from the list.</param>
            [Generated()]
            new virtual public void Remove(ReportType item)
            {
                base.Remove(item);
            }

            /// <summary>
            /// Removes the ReportType object at the specified index.
            /// </summary>
            /// <param name="index">The index of the ReportType to remove from the list.</param>
            [Generated()]
            new virtual public void RemoveAt(int index)
            {
                // This forwards straight to the base, so index range checks and any removal
                // persisting happen in BusinessObjectList.
                base.RemoveAt(index);
            }


	}
	
}

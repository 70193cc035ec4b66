namespace OBSAVEL.Reporting.Design
{
    using System;
    using System.Data;
	using System.Collections.Generic;
	using OBSAVEL.ComponentModel;
	using OBSAVEL.Data;
	using OBSAVEL.Reporting.Design.Data;

    /// <summary>
    /// List class that can hold many ReportColumnType objects.
    /// </summary>
    [Serializable()]
    [Generated()]
    public class ReportColumnTypeList: BusinessObjectList
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        [Generated()]
        public ReportColumnTypeList ()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="data">Data to fill list with.</param>
		[Generated()]
        public ReportColumnTypeList (IDataReader data)
        {
			// This constructor passes no loader or persister to the base and fills the list from
			// the reader instead. The type handed to Load must stay ReportColumnType, because the
			// indexer casts every stored item back to it.
			Load(this, typeof(ReportColumnType), data);
        }

        /// <summary>
        /// Primary constructor.
        /// </summary>
        /// <param name="loader">Method to populate items in the list.</param>
		[Generated()]
        public ReportColumnTypeList (ListLoader loader)
            : base (loader)
        {
        }

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="loader">Method to populate items in the list.</param>
        /// <param name="ownerPropertyName">Property name of the parent containing the list.</param>
		[Generated()]
        public ReportColumnTypeList (ListLoader loader, string ownerPropertyName)
            : base (loader, ownerPropertyName)
        {
        }

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="loader">Method to populate items in the list.</param>
        /// <param name="updater">Method that knows how to update data.</param>
		[Generated()]
        public ReportColumnTypeList (ListLoader loader, ListPersister updater)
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
        public ReportColumnTypeList (ListLoader loader, ListPersister adder, ListPersister remover)
            : base (loader, adder, remover)
        {
        }





            /// <summary>
            /// Returns the ReportColumnType object at the specified index.
            /// </summary>
            /// <param name="index">List index of the ReportColumnType object to return.</param>
            [Generated()]
            new public virtual ReportColumnType this[int index]
            {
                get
                {
                    // The cast throws InvalidCastException if another type was stored through the
                    // untyped base members, which this hiding indexer cannot block.
                    return (ReportColumnType) base[index];
                }
                set
                {
                    // Only this typed setter limits assignments to ReportColumnType. Code holding
                    // a BusinessObjectList reference reaches the base indexer, because this one
                    // hides it rather than overriding it.
                    base[index] = value;
                }
            }




		/// <summary>
        /// Transaction property.
		/// </summary>
		[Generated(KeepComments = true)]
		protected override ITransactionProvider Transaction
		{
            // This is read from the data class on every access and not kept per instance. Every
            // ReportColumnTypeList therefore uses whatever provider ReportColumnTypeData exposes
            // at that moment.
            get { return ReportColumnTypeData.Transaction; }
		}



            /// <summary>
            /// Adds a ReportColumnType object to the end of the list.
            /// </summary>
            /// <param name="item">The ReportColumnType object to add.</param>
            [Generated()]
            new virtual public int Add(ReportColumnType item)
            {
                // Because it is declared with new, this typed overload is chosen only when the
                // compile-time type is ReportColumnTypeList. The same holds for Contains, IndexOf,
                // Insert, Remove and RemoveAt below.
                return base.Add(item);
            }

            /// <summary>
            /// Returns a flag indicating if the list contains the specified ReportColumnType object.
            /// </summary>
            /// <param name="item">The ReportColumnType object to look for in the list.</param>
            [Generated()]
            new virtual public bool Contains(ReportColumnType item)
            {
                return base.Contains(item);
            }

            /// <summary>
            /// Returns the index of the specified ReportColumnType object.
            /// </summary>
            /// <param name="item">The ReportColumnType object to look for in the list.</param>
            [Generated()]
            new virtual public int IndexOf(ReportColumnType item)
            {
                return base.IndexOf(item);
            }

            /// <summary>
            /// Insert a ReportColumnType object into the list at the specified index.
            /// </summary>
            /// <param name="index">Index to insert the object at.</param>
            /// <param name="item">The ReportColumnType object to insert.</param>
            [Generated()]
            new virtual public void Insert(int index, ReportColumnType item)
            {
                // Items inserted here are cast on every read through the indexer, so only
                // ReportColumnType values should reach the base list.
                base.Insert(index, item);
            }

            /// <summary>
            /// Removes a ReportColumnType object from the list at the specified index.
            /// </summary>
            /// <param name="item">The ReportColumnType to remove from the list.</param>
            [Generated()]
            new virtual public void Remove(ReportColumnType item)
            {
                base.Remove(item);
            }

            /// <summary>
            /// Removes the ReportColumnType object at the specified index.
            /// </summary>
            /// <param name="index">The index of the ReportColumnType to remove from the list.</param>
            [Generated()]
            new virtual public void RemoveAt(int index)
            {
                // This forwards straight to the base, so index range checks and any removal
                // persisting are left to BusinessObjectList.
                base.RemoveAt(index);
            }


	}
	
}

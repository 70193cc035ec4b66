/*
 * Holds the settings of one column grouping (a value expression, a label and a
 * ReportColumnGroupColumn) and keeps such groupings in a typed list built on CollectionBase.
 */
using System;
using System.Collections;

namespace OBSAVEL.Reporting.Design
{
    /// <summary>
    /// Collection of the object ReportColumnGrouping.
    /// </summary>
    [Serializable()]
    public class ReportColumnGroupingList : CollectionBase
    {
        public int Add(ReportColumnGrouping value)
        {
            // Returns the index the item was stored at; CollectionBase rejects a null item with
            // ArgumentNullException.
            return (List.Add(value));
        }

        public void Remove(ReportColumnGrouping value)
        {
            // CollectionBase throws ArgumentException when the item is not in the list.
            List.Remove(value);
        }

        public ReportColumnGrouping this[int i]
        {
            get
            {
                return (ReportColumnGrouping)List[i];
            }
            set
            {
                List[i] = value;
            }
        }

    }

    /// <summary>
    /// Definition of object ReportColumnGrouping.
    /// </summary>
    [Serializable]
    public class ReportColumnGrouping
    {

        // Instance Fields

        private string valueExpression;
        private string label;
        /// <summary>
        /// Both classes are marked serializable, so serializing a grouping also serializes this
        /// column object.
        /// </summary>
        private ReportColumnGroupColumn column;

        #region Properties

        public ReportColumnGroupColumn Column
        {
            get { return column; }
            set { column = value; }
        }

        public string ValueExpression
        {
            get { return valueExpression; }
            set { valueExpression = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        #endregion Properties

    }
}

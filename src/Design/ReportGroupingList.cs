using System;
using System.Collections;

namespace OBSAVEL.Reporting.Design
{
    /// <summary>
    /// Represents a list of <see cref="ReportGrouping" />.
    /// </summary>
    [Serializable]
    public class ReportGroupingList : CollectionBase
    {
        /// <summary>
        /// Adds a <see cref="ReportGrouping"/> to the end of the CollectionBase.
        /// </summary>
        public int Add(ReportGrouping value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// Removes the first occurrence of a specific <see cref="ReportGrouping"/> from the CollectionBase
        /// </summary>
        public void Remove(ReportGrouping value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// The strongly typed elements in the CollectionBase.
        /// </summary>
        public ReportGrouping this[int i]
        {
            get { return (ReportGrouping)List[i]; }
            set { List[i] = value; }
        }

    }
}

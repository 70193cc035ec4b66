using System;
using System.Collections;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Reporting
{
	/// <summary>
	/// A typed collection to hold report parameters
	/// </summary>
	[Serializable]
	public class ReportParameterList : CollectionBase
	{
        /// <summary>
        /// May be null; Refresh needs it to be non-null.
        /// </summary>
        private IReport report;

        /// <summary>
        /// Create a <see cref="ReportParameterList"/> that holds parameters from the specified <see cref="IReport"/>.
        /// </summary>
        /// <param name="report">Owner of this parameter set</param>
        public ReportParameterList(IReport report)
        {
            this.report = report;
        }

        /// <summary>
        /// The owner of this parameter set.  This may be null.
        /// </summary>
        public IReport Report
        {
            get { return report; }
        }

        /// <summary>
        /// <see cref="IReportParameter"/> at the specified index.
        /// </summary>
        public IReportParameter this[int index]
        {
            get { return (IReportParameter)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// <see cref="IReportParameter"/> with the specified name.
        /// </summary>
        public IReportParameter this[string name]
        {
            // Case-insensitive match using the current culture. If names repeat, the first match
            // wins; returns null when absent.
            get
            {
                foreach(IReportParameter rp in List)
                    if (string.Compare(rp.Name, name, true) == 0)
                        return rp;
                return null;
            }
        }

		/// <summary>
		/// Add an item (parameter) to the parameter list
		/// </summary>
		/// <param name="item">An <see cref="IReportParameter"/> to add to this list</param>
		/// <returns>Index of the added item</returns>
		public virtual int Add(IReportParameter item )
        {
             return List.Add(item);
        }


		/// <summary>
		/// Check if this list contains a specified parameter
		/// </summary>
		/// <param name="item">The parameter being tested</param>
		/// <returns>True if the parameter is in this list</returns>
		public virtual bool Contains(IReportParameter item )
        {
             return List.Contains(item);
        }

		/// <summary>
		/// Report the position of a specified parameter in this list
		/// </summary>
		/// <param name="item">The parameter being tested</param>
		/// <returns>The index if the specified parameter, or -1 if the parameter is not in this list</returns>
		public virtual int IndexOf(IReportParameter item )
        {
             return List.IndexOf(item);
        }

		/// <summary>
		/// Insert a parameter at a specified position
		/// </summary>
		/// <param name="index">The destination position of the parameter</param>
		/// <param name="item">The parameter to be inserted</param>
		public virtual void Insert(int index, IReportParameter item )
        {
             List.Insert(index, item);
        }


		/// <summary>
		/// Remove a specified parameter
		/// </summary>
		/// <param name="item">The parameter to be removed</param>
		public virtual void Remove(IReportParameter item )
        {
             List.Remove(item);
        }


        /// <summary>
        /// True when any parameter in this list names item among its Dependencies. Parameters with
        /// null Dependencies are skipped.
        /// </summary>
        public bool IsDependency(IReportParameter item)
        {
			foreach(IReportParameter rp in List)
				if (rp.Dependencies != null && rp.Dependencies.Contains(item))
					return true;
			return false;
        }
		/// <summary>
		/// Reload the parameter definitions from the underlying report
		/// </summary>
        public void Refresh()
        {
        	// Delegates to the owning report, which decides what gets reloaded.
        	report.RefreshParameters();
        }
        
        /// <summary>
        /// A new array on each read, in list order; an empty list gives an empty array.
        /// </summary>
        public string[] Names
		{
			get 
			{
				string[] names = new string[Count];
				for(int i=0; i<Count; i++)
					names[i] = this[i].Name;
				return names;
			}
		}
	}
}

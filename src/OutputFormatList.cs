using System;
using System.Collections;

namespace OBSAVEL.Reporting
{
	/// <summary>
	/// A typed collection of output formats, looked up by name.
	/// </summary>
	[Serializable]
	public class OutputFormatList : CollectionBase
	{
		/// <summary>
		/// The format with the given name, ignoring case; null when absent.
		/// </summary>
		public OutputFormat this[string name]
		{
			get
			{
				foreach (OutputFormat format in List)
					if (string.Compare(format.Name, name, true) == 0)
						return format;
				return null;
			}
		}

		public int Add(OutputFormat item)
		{
			return List.Add(item);
		}

		/// <summary>
		/// True when a format with the same name is in the list.
		/// </summary>
		public bool Contains(OutputFormat item)
		{
			return item != null && this[item.Name] != null;
		}
	}
}

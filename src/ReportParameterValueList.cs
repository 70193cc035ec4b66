using System;
using System.Collections;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Reporting
{
	/// <summary>
	/// A typed collection of <see cref="ReportParameterValue"/>, which raises <see cref="Changed"/>
	/// on every change.
	/// </summary>
	[Serializable]
	public class ReportParameterValueList : CollectionBase
	{
		public event ListChangeEventHandler Changed;

		public ReportParameterValue this[int index]
		{
			get { return (ReportParameterValue)List[index]; }
		}

		/// <summary>
		/// The entry whose Value equals value (or value's Value); null when absent.
		/// </summary>
		public ReportParameterValue this[object value]
		{
			get
			{
				if (value is ReportParameterValue) value = ((ReportParameterValue)value).Value;
				foreach (ReportParameterValue item in List)
					if (object.Equals(item.Value, value))
						return item;
				return null;
			}
		}

		public int Add(ReportParameterValue item)
		{
			return List.Add(item);
		}

		/// <summary>
		/// Adds value, wrapped in a <see cref="ReportParameterValue"/> unless it is one.
		/// </summary>
		public int Add(object value)
		{
			ReportParameterValue item = value as ReportParameterValue;
			return List.Add(item != null ? item : new ReportParameterValue(value));
		}

		public int Add(string label, object value)
		{
			return List.Add(new ReportParameterValue(label, value));
		}

		/// <summary>
		/// Compares by value, as <see cref="ReportParameterValue.Equals"/> does.
		/// </summary>
		public bool Contains(ReportParameterValue item)
		{
			return List.Contains(item);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			OnChanged(index, value, -1, null);
		}

		protected override void OnClearComplete()
		{
			OnChanged(-1, null, -1, null);
		}

		private void OnChanged(int addedIndex, object addedValue, int removedIndex, object removedValue)
		{
			if (Changed != null) Changed(this, addedIndex, addedValue, removedIndex, removedValue);
		}
	}
}

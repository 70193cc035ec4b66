// Stand-in for the maker's framework (OBSAVEL.Web.UI): shows the value of a property path of the row's item.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Web.UI
{
	/// <summary>Shows the value of a property path of the data item it sits in.</summary>
	public class FieldValue : BaseControl
	{
		public FieldValue(string propertyPath)
		{
			PropertyPath = propertyPath;
		}

		/// <summary>The dotted property path, read from the data item.</summary>
		protected string PropertyPath { get; private set; }

		/// <summary>
		/// The item of the nearest data row: its DataItem while it binds, else the entry of the list's
		/// DataSource at the row's index (the page sets DataSource again on every request).
		/// </summary>
		protected object FindDataItem()
		{
			for (Control c = Parent; c != null; c = c.Parent)
			{
				IDataItemContainer row = c as IDataItemContainer;
				if (row == null)
					continue;
				if (row.DataItem != null)
					return row.DataItem;
				BaseDataList list = c.NamingContainer as BaseDataList;
				IList source = list == null ? null : list.DataSource as IList;
				int index = row.DisplayIndex;
				return source != null && index >= 0 && index < source.Count ? source[index] : null;
			}
			return null;
		}

		protected override void Render(HtmlTextWriter writer)
		{
			object item = FindDataItem();
			PropertyReflector property = PropertyReflector.GetProperty(item, PropertyPath);
			if (property != null)
				writer.WriteEncodedText(Convert.ToString(property.GetValue(item)));
		}
	}
}

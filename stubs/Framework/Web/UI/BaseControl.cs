// Stand-in for the maker's framework (OBSAVEL.Web.UI): a control with free attributes that renders its children only.
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>A control that takes any attribute (kept in <see cref="Attributes"/>) and renders only its children.</summary>
	public class BaseControl : Control, IAttributeAccessor
	{
		AttributeCollection attributes;

		/// <summary>The attributes given in markup or code (keys are case-insensitive).</summary>
		public AttributeCollection Attributes
		{
			get
			{
				if (attributes == null)
					attributes = new AttributeCollection(new StateBag(true));
				return attributes;
			}
		}

		string IAttributeAccessor.GetAttribute(string key)
		{
			return Attributes[key];
		}

		void IAttributeAccessor.SetAttribute(string key, string value)
		{
			Attributes[key] = value;
		}
	}
}

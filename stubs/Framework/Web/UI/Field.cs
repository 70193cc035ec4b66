// Stand-in for the maker's framework (OBSAVEL.Web.UI): an editor bound two ways to a property of the row's item.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Web.UI
{
	/// <summary>
	/// An editor bound two ways to a property of the data item it sits in: a drop-down when the property
	/// has valid values ([ListValues], a dynamic property's GetValidValues, or Control="ReportOption"
	/// on a bool), a text box otherwise. Form.UpdateSource writes the edits back.
	/// </summary>
	public class Field : FieldValue
	{
		const string AutoPostBack = "AutoPostBack";
		const string OnSelectedIndexChanged = "OnSelectedIndexChanged";

		readonly PropertyReflector reflector;
		object owner;
		PropertyDescriptor property;
		IList validValues;
		WebControl editor;
		/// <summary>The editor's text or option value as it was loaded from the object.</summary>
		string boundValue;

		public Field(string propertyPath)
			: base(propertyPath)
		{
		}

		/// <summary>Binds to a one-step property (such as a DynamicPropertyDescriptor) of the data item.</summary>
		public Field(PropertyReflector property)
			: base(null)
		{
			reflector = property;
		}

		/// <summary>The editor: "ReportOption" is a drop-down of the valid values.</summary>
		public string Control { get; set; }

		/// <summary>The layout; callers give "editGrid", the bare editor.</summary>
		public string Template { get; set; }

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			if (Bind())
				CreateEditor();
		}

		protected override void OnDataBinding(EventArgs e)
		{
			base.OnDataBinding(e);
			if (!Bind())
				return;
			if (editor == null)
				CreateEditor();
			else
				LoadValue();
		}

		/// <summary>Finds the object and the property; false when there is no data item yet.</summary>
		bool Bind()
		{
			object item = FindDataItem();
			if (item == null)
				return false;
			if (reflector != null)
			{
				owner = item;
				property = reflector.Property;
			}
			else
			{
				owner = item;
				property = TypeDescriptor.GetProperties(item).Find(PropertyPath, true);
			}
			return property != null;
		}

		void CreateEditor()
		{
			validValues = GetValidValues();
			if (validValues != null)
			{
				DropDownList list = new DropDownList();
				if (Attributes[AutoPostBack] != null)
					list.AutoPostBack = bool.Parse(Attributes[AutoPostBack]);
				if (Attributes[OnSelectedIndexChanged] != null)
					list.SelectedIndexChanged += FindHandler(Attributes[OnSelectedIndexChanged]);
				editor = list;
			}
			else
			{
				TextBox text = new TextBox();
				LengthAttribute length = Find<LengthAttribute>();
				if (length != null)
					text.MaxLength = length.Length;
				editor = text;
			}

			// The editor is filled from the object on every request, so it needs no view state.
			editor.EnableViewState = false;
			editor.Enabled = !property.IsReadOnly;
			foreach (string key in Attributes.Keys)
			{
				if (!string.Equals(key, AutoPostBack, StringComparison.OrdinalIgnoreCase) && !string.Equals(key, OnSelectedIndexChanged, StringComparison.OrdinalIgnoreCase))
					editor.Attributes[key] = Attributes[key];
			}
			Controls.Add(editor);
			LoadValue();
		}

		/// <summary>Puts the property's current value (and the valid values) into the editor.</summary>
		void LoadValue()
		{
			object value = property.GetValue(owner);
			DropDownList list = editor as DropDownList;
			if (list == null)
			{
				boundValue = value == null ? "" : property.Converter.ConvertToString(value);
				((TextBox)editor).Text = boundValue;
				return;
			}

			validValues = GetValidValues() ?? new object[0];
			list.Items.Clear();
			// The empty choice is offered while the value is null, or when null is allowed.
			Type type = property.PropertyType;
			if (value == null || Find<RequiredAttribute>() == null && (!type.IsValueType || Nullable.GetUnderlyingType(type) != null))
				list.Items.Add(new ListItem("", ""));
			foreach (object validValue in validValues)
				list.Items.Add(new ListItem(Text(validValue), Key(validValue)));
			boundValue = value == null ? "" : Key(value);
			list.ClearSelection();
			ListItem selected = list.Items.FindByValue(boundValue);
			if (selected != null)
				selected.Selected = true;
		}

		/// <summary>Writes the posted value to the object when it differs from the one loaded.</summary>
		internal void UpdateSource()
		{
			if (editor == null || !editor.Enabled)
				return;
			DropDownList list = editor as DropDownList;
			string posted = list != null ? list.SelectedValue : ((TextBox)editor).Text;
			if (posted == boundValue)
				return;

			object value = null;
			if (list != null && posted.Length > 0)
			{
				value = FindValidValue(posted);
				// A value no longer offered leaves the property as it was.
				if (value == null)
					return;
			}
			else if (list == null && (posted.Length > 0 || property.PropertyType == typeof(string)))
			{
				try
				{
					value = property.Converter.ConvertFromString(posted);
				}
				catch (Exception)
				{
					// Text that does not convert leaves the property as it was.
					return;
				}
			}
			property.SetValue(owner, value);
			boundValue = posted;
		}

		object FindValidValue(string key)
		{
			foreach (object validValue in validValues)
			{
				if (Key(validValue) == key)
					return validValue;
			}
			return null;
		}

		/// <summary>The values the drop-down offers; null for a text box.</summary>
		IList GetValidValues()
		{
			DynamicPropertyDescriptor dynamic = property as DynamicPropertyDescriptor;
			if (dynamic != null)
			{
				IList values = dynamic.Info.GetValidValues(owner);
				return values != null && values.Count > 0 ? values : null;
			}

			ListValuesAttribute listValues = Find<ListValuesAttribute>();
			if (listValues != null)
			{
				PropertyReflector path = PropertyReflector.GetProperty(owner, listValues.Path);
				return (path == null ? null : path.GetValue(owner) as IList) ?? new object[0];
			}

			return Control == "ReportOption" && property.PropertyType == typeof(bool) ? new object[] { true, false } : null;
		}

		/// <summary>The option value that stands for a valid value.</summary>
		string Key(object value)
		{
			DynamicPropertyDescriptor dynamic = property as DynamicPropertyDescriptor;
			if (dynamic != null)
				return dynamic.Info.ConvertToString(value);
			BusinessObject businessObject = value as BusinessObject;
			return businessObject != null ? businessObject.ToIdString() : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>The option text of a valid value: a bool uses the property's [BooleanFormat], an object its Name if it has one.</summary>
		string Text(object value)
		{
			BooleanFormatAttribute format = Find<BooleanFormatAttribute>();
			if (value is bool && format != null)
				return (bool)value ? format.TrueText : format.FalseText;
			PropertyDescriptor name = value == null ? null : TypeDescriptor.GetProperties(value).Find("Name", false);
			if (name != null && name.PropertyType == typeof(string))
				return (string)name.GetValue(value);
			return Convert.ToString(value);
		}

		T Find<T>() where T : Attribute
		{
			return property.Attributes[typeof(T)] as T;
		}

		/// <summary>The public method of that name, (object, EventArgs), on the nearest control above that has it.</summary>
		EventHandler FindHandler(string name)
		{
			for (System.Web.UI.Control c = Parent; c != null; c = c.Parent)
			{
				MethodInfo method = c.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof(object), typeof(EventArgs) }, null);
				if (method != null)
					return (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), c, method);
			}
			throw new InvalidOperationException("No control above the field has a public method " + name + "(object, EventArgs).");
		}

		protected override void Render(HtmlTextWriter writer)
		{
			RenderChildren(writer);
		}
	}
}

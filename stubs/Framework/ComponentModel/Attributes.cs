// Stand-in for the maker's framework (OBSAVEL.ComponentModel): the attributes that the business objects carry.
using System;

namespace OBSAVEL.ComponentModel
{
	/// <summary>Marks code written by the maker's generator.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class GeneratedAttribute : Attribute
	{
		public bool KeepComments { get; set; }
		public bool KeepAttributes { get; set; }
	}

	/// <summary>On a class, the value that identifies the subclass in a loaded row; on a property, the property holding it.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class TypeIdAttribute : Attribute
	{
		public TypeIdAttribute() { }
		public TypeIdAttribute(char id) { Id = id; }
		public TypeIdAttribute(string id) { Id = id; }
		public object Id { get; private set; }
	}

	/// <summary>The rows of this class may be rows of its subclasses, told apart by their [TypeId].</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class InheritanceSchemeAttribute : Attribute { }

	/// <summary>Lookup data that an application reads but seldom changes.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class ReadOnlyScopeAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public class RequiredAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public class LengthAttribute : Attribute
	{
		public LengthAttribute(int length) { Length = length; }
		public int Length { get; private set; }
	}

	/// <summary>The property path, from the object, of the values that a property may take.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class ListValuesAttribute : Attribute
	{
		public ListValuesAttribute(string path) { Path = path; }
		public string Path { get; private set; }
	}

	/// <summary>The property that refers to the object owning this one.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class OwnerAttribute : Attribute { }

	/// <summary>The property of the items that the list keeps equal to their position.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class OrderedAttribute : Attribute
	{
		public OrderedAttribute(string property) { Property = property; }
		public string Property { get; private set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public class LabelAttribute : Attribute
	{
		public LabelAttribute(string label) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public class BooleanFormatAttribute : Attribute
	{
		public BooleanFormatAttribute(string trueText, string falseText) { TrueText = trueText; FalseText = falseText; }
		public string TrueText { get; private set; }
		public string FalseText { get; private set; }
	}

	/// <summary>How a field is copied by <see cref="BusinessObject.Clone(bool, bool)"/>.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class CloneAttribute : Attribute
	{
		public bool IsNew { get; set; }
		public bool Fields { get; set; }
	}

	/// <summary>The field belongs to the original alone: a clone starts with its default value.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class ConstCloneAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public class TracePropertySetAttribute : Attribute
	{
		public TracePropertySetAttribute(bool trace) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public class RequiredIfAttribute : Attribute
	{
		public RequiredIfAttribute(string property) { }
	}

	/// <summary>The text format a property's value must have, or the formatter that shows it.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class FormatAttribute : Attribute
	{
		public FormatAttribute(string description, string regex) { }
		public FormatAttribute(Formatter formatter) { }
	}
}

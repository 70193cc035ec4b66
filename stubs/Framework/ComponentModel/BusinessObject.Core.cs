// Stand-in for the maker's framework (OBSAVEL.ComponentModel): the nested types of business objects.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace OBSAVEL.ComponentModel
{
	/// <summary>Something that a business object owns through one of its fields.</summary>
	internal interface IOwned
	{
		object Owner { get; set; }
	}

	/// <summary>An object of the domain that loads itself lazily and keeps itself through its data class.</summary>
	[Serializable]
	public abstract partial class BusinessObject : TransactionalBase, ICustomTypeDescriptor
	{
		/// <summary>Marks the properties that make up the id.</summary>
		[AttributeUsage(AttributeTargets.All)]
		public class IdAttribute : Attribute
		{
			public IdAttribute() { }
			public IdAttribute(string name, int order) { Name = name; Order = order; }
			public string Name { get; private set; }
			public int Order { get; private set; }
		}

		/// <summary>A lazily created object; the object whose field holds it is its owner.</summary>
		[Serializable]
		public class Reference<T> : IOwned where T : class
		{
			readonly Func<object, T> create;
			object owner;
			T value;
			internal Reference(Func<object, T> create) { this.create = create; }
			public T Object { get { return value ?? (value = create(owner)); } }
			object IOwned.Owner { get { return owner; } set { owner = value; } }
		}

		/// <summary>The events of one object.</summary>
		public class ObjectEvents
		{
			public event PropertySetEventHandler BeforePropertySet;

			internal void RaiseBeforePropertySet(object sender, string name, object value)
			{
				if (BeforePropertySet != null)
					BeforePropertySet(sender, new PropertySetEventArgs(TypeDescriptor.GetProperties(sender.GetType())[name], value));
			}
		}
	}
}

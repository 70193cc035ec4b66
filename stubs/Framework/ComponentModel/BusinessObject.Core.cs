// Stand-in for the maker's framework (OBSAVEL.ComponentModel): business objects, loaded and kept through the data layer.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace OBSAVEL.ComponentModel
{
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

		/// <summary>A lazily created object.</summary>
		[Serializable]
		public class Reference<T> where T : class
		{
			readonly Func<T> create;
			T value;
			public Reference(Func<T> create) { this.create = create; }
			public T Object { get { return value ?? (value = create()); } }
		}

		/// <summary>The events of one object.</summary>
		[Serializable]
		public class ObjectEvents
		{
			public event PropertySetEventHandler BeforePropertySet;
			internal void RaiseBeforePropertySet(object sender, PropertySetEventArgs e) { if (BeforePropertySet != null) BeforePropertySet(sender, e); }
		}
	}
}

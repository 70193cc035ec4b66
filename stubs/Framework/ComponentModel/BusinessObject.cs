// Stand-in for the maker's framework (OBSAVEL.ComponentModel): the base of the business objects.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace OBSAVEL.ComponentModel
{
	/// <summary>What business objects and their lists share: the id and loader types of the data layer.</summary>
	[Serializable]
	public abstract class TransactionalBase
	{
		/// <summary>A batch of ids handed to a data layer call.</summary>
		[Serializable]
		public class IdentifierList : IEnumerable
		{
			readonly ArrayList items = new ArrayList();
			public IdentifierList() { }
			public IdentifierList(IEnumerable ids) { foreach (object id in ids) Add(id); }
			public void Add(object id) { items.Add(id is Identifier ? id : new Identifier(id)); }
			public int Count { get { return items.Count; } }
			public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		}

		/// <summary>One id; a composite id has several values.</summary>
		[Serializable]
		public class Identifier
		{
			public Identifier(object id) { Values = id is object[] ? (object[])id : new object[] { id }; }
			public object[] Values { get; private set; }
			public override string ToString() { return string.Join(",", Array.ConvertAll(Values, v => Convert.ToString(v))); }
		}

		public delegate IDataReader ListLoader(IdentifierList ids);
		public delegate void ListPersister(Identifier ownerId, IdentifierList ids);
	}

	/// <summary>Runs the data layer's calls of this thread in one transaction between Begin and Commit or Rollback.</summary>
	public interface ITransactionProvider
	{
		void Begin();
		void Commit();
		void Rollback();
	}

	public delegate IDataReader CachedDataLoader();

	[Serializable]
	public class LoadingHint
	{
		public LoadingHint(Type[] items) { }
	}

	public enum SerializationOptimizations { None, Optimization, NoDefaultConstructors }

	public interface ISerializationController
	{
		SerializationOptimizations GetOptimizations();
	}

	public delegate void ListChangeEventHandler(IList sender, int addedIndex, object addedValue, int removedIndex, object removedValue);

	public delegate void PropertySetEventHandler(object sender, PropertySetEventArgs e);

	public class PropertySetEventArgs : EventArgs
	{
		public PropertySetEventArgs(PropertyDescriptor property, object value) { Property = property; Value = value; }
		public PropertyDescriptor Property { get; private set; }
		public object Value { get; set; }
	}

	/// <summary>A property whose values and editor the object decides at run time.</summary>
	public interface IDynamicPropertyInfo
	{
		bool IsReadOnly { get; }
		IList GetValidValues(object instance);
		IList GetValues(object instance);
		object GetValue(object instance);
		void SetValue(object instance, object value);
		Type PropertyType { get; }
		Attribute[] Attributes { get; }
		string Name { get; }
		Type ComponentType { get; }
		string ConvertToString(object value);
		object ConvertFromString(string value);
	}

	/// <summary>A descriptor that hands on to another, for subclasses that change part of it.</summary>
	public class ComponentPropertyDescriptor : PropertyDescriptor
	{
		readonly PropertyDescriptor inner;
		public ComponentPropertyDescriptor(PropertyDescriptor inner) : base(inner) { this.inner = inner; }
		public override Type ComponentType { get { return inner.ComponentType; } }
		public override bool IsReadOnly { get { return inner.IsReadOnly; } }
		public override Type PropertyType { get { return inner.PropertyType; } }
		public override TypeConverter Converter { get { return inner.Converter; } }
		public override bool CanResetValue(object component) { return inner.CanResetValue(component); }
		public override object GetValue(object component) { return inner.GetValue(component); }
		public override void ResetValue(object component) { inner.ResetValue(component); }
		public override void SetValue(object component, object value) { inner.SetValue(component, value); }
		public override bool ShouldSerializeValue(object component) { return inner.ShouldSerializeValue(component); }
	}

	/// <summary>The thread's scope of loaded objects.</summary>
	public static class Context
	{
		public static void ResetThreadScopeContext() { BusinessObject.ResetScope(); }
	}
}

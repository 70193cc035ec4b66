// Stand-in for the maker's framework (OBSAVEL.ComponentModel): the members that business objects override and call.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace OBSAVEL.ComponentModel
{
	public abstract partial class BusinessObject
	{
		bool isNew = true;
		bool isInitialized;
		bool isCommittable = true;
		readonly ObjectEvents events = new ObjectEvents();

		protected BusinessObject() { }
		protected BusinessObject(object id) { throw new NotSupportedException(); }

		internal static void ResetScope() { throw new NotSupportedException(); }

		public static IDictionary Cache { get { throw new NotSupportedException(); } }
		public static BusinessObject GetInstance(Type type, string id) { throw new NotSupportedException(); }
		public static BusinessObject GetInstance(Type type, params object[] ids) { throw new NotSupportedException(); }
		public static Reference<T> CreateListReference<T>(CachedDataLoader loader) where T : class { throw new NotSupportedException(); }
		public static Reference<T> CreateListReference<T>(ListLoader loader, string ownerPropertyName) where T : class { throw new NotSupportedException(); }

		protected abstract ITransactionProvider Transaction { get; }
		protected virtual void OnInit(IDataRecord data) { }
		protected virtual IDataReader GetData(IdentifierList ids) { throw new NotSupportedException(); }
		protected virtual void OnInsert() { }
		protected virtual void OnUpdate() { }
		protected virtual void OnDelete() { }
		protected virtual void OnBeforeDelete() { }
		protected virtual void OnDeserialization() { }
		protected virtual void InitializeAspects() { }

		protected void Register() { throw new NotSupportedException(); }
		protected void OnPropertyGet() { throw new NotSupportedException(); }
		protected object OnPropertySet(string name, object value) { throw new NotSupportedException(); }
		protected T OnPropertySet<T>(string name, T value) { return (T)OnPropertySet(name, (object)value); }
		protected object OnGet(string name, object current) { OnPropertyGet(); return current; }
		protected object OnSet(string name, object oldValue, object newValue) { return OnPropertySet(name, newValue); }
		protected bool IsCommittable { get { return isCommittable; } set { isCommittable = value; } }

		public bool IsNew { get { return isNew; } }
		public bool IsInitialized { get { return isInitialized; } }
		public virtual Permission CanView { get { return Permission.Grant; } }
		public ObjectEvents Events { get { return events; } }
		public virtual object GetId() { throw new NotSupportedException(); }
		public string ToIdString() { return Convert.ToString(GetId()); }
		public object Clone(bool asNew, bool deep) { throw new NotSupportedException(); }
		public void Delete() { throw new NotSupportedException(); }
		public void CommitChanges() { throw new NotSupportedException(); }

		#region ICustomTypeDescriptor
		AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return TypeDescriptor.GetProperties(this, true); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) { return TypeDescriptor.GetProperties(this, attributes, true); }
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }
		#endregion
	}

	/// <summary>A business object keyed by a Guid.</summary>
	[Serializable]
	public abstract class GuidBusinessObject : BusinessObject
	{
		Guid id;
		protected GuidBusinessObject() { }
		protected GuidBusinessObject(Guid id) : base(id) { }
		public Guid Id { get { return id; } set { id = value; } }
		public override object GetId() { return id; }
	}
}

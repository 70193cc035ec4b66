// Stand-in for the maker's framework (OBSAVEL.ComponentModel): the members that business objects override and call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;

namespace OBSAVEL.ComponentModel
{
	public abstract partial class BusinessObject : IDeserializationCallback
	{
		bool isNew = true;
		bool isInitialized;
		bool isCommittable = true;
		bool isDirty;
		bool isDeleted;
		[NonSerialized]
		ObjectEvents events;
		[NonSerialized]
		List<ExoRule.IRule> pendingRules;
		[ThreadStatic]
		static int commitDepth;

		/// <summary>A new object, inserted by its first commit.</summary>
		protected BusinessObject() { SetOwners(); }

		/// <summary>An object that is kept in the database; the subclass sets its id and registers it.</summary>
		protected BusinessObject(object id) { isNew = false; SetOwners(); }

		protected abstract ITransactionProvider Transaction { get; }
		protected virtual void OnInit(IDataRecord data) { }
		protected virtual IDataReader GetData(IdentifierList ids) { throw new NotSupportedException(GetType().FullName + " does not load itself."); }
		protected virtual void OnInsert() { }
		protected virtual void OnUpdate() { }
		protected virtual void OnDelete() { }
		protected virtual void OnBeforeDelete() { }
		protected virtual void OnDeserialization() { }
		protected virtual void InitializeAspects() { }

		/// <summary>Puts this object in its scope under its id, as an object that is kept in the database.</summary>
		protected void Register()
		{
			isNew = false;
			ScopeOf(GetType())[ScopeKey()] = this;
		}

		/// <summary>Runs the rules of the last property set, then loads the object if it is not loaded yet.</summary>
		protected void OnPropertyGet()
		{
			RunPendingRules();
			if (!isNew && !isInitialized)
				LoadBatch();
		}

		/// <summary>Returns the value to store: marks the object changed, raises BeforePropertySet and queues the OnModify rules of the property.</summary>
		protected object OnPropertySet(string name, object value)
		{
			OnPropertyGet();
			if (events != null)
				events.RaiseBeforePropertySet(this, name, value);
			isDirty = true;
			foreach (ExoRule.IRule rule in GetMeta(GetType()).Rules)
			{
				if (rule.InvocationType == ExoRule.RuleInvocationType.OnModify && Array.IndexOf(rule.Predicates, name) >= 0)
				{
					if (pendingRules == null)
						pendingRules = new List<ExoRule.IRule>();
					if (!pendingRules.Contains(rule))
						pendingRules.Add(rule);
				}
			}
			return value;
		}

		protected T OnPropertySet<T>(string name, T value) { return (T)OnPropertySet(name, (object)value); }
		protected object OnGet(string name, object current) { OnPropertyGet(); return current; }
		protected object OnSet(string name, object oldValue, object newValue) { return OnPropertySet(name, newValue); }
		protected bool IsCommittable { get { return isCommittable; } set { isCommittable = value; } }

		public bool IsNew { get { return isNew; } }
		public bool IsInitialized { get { return isInitialized; } }
		public virtual Permission CanView { get { return Permission.Grant; } }
		public ObjectEvents Events { get { return events ?? (events = new ObjectEvents()); } }

		/// <summary>The value of the [Id] property; an <see cref="Identifier"/> when there are several.</summary>
		public virtual object GetId()
		{
			PropertyInfo[] properties = GetMeta(GetType()).IdProperties;
			object[] values = new object[properties.Length];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = properties[i].GetValue(this, null);
				if (values[i] is BusinessObject)
					values[i] = ((BusinessObject)values[i]).GetId();
			}
			return values.Length == 1 ? values[0] : new Identifier(values);
		}

		public string ToIdString() { return Convert.ToString(GetId()); }

		/// <summary>Marks the object to be deleted, with the lists it owns, by the next commit.</summary>
		public void Delete() { isDeleted = true; }

		/// <summary>A copy of this object. Lists marked [Clone] get copies of their items, made new when the attribute says so; [ConstClone] fields are not copied.</summary>
		public object Clone(bool asNew, bool deep)
		{
			OnPropertyGet();
			BusinessObject clone = (BusinessObject)MemberwiseClone();
			clone.events = null;
			clone.pendingRules = null;
			clone.isDeleted = false;
			clone.isInitialized = true;
			if (asNew)
			{
				clone.isNew = true;
				clone.isDirty = true;
				if (clone is GuidBusinessObject)
					((GuidBusinessObject)clone).Id = Guid.Empty;
			}
			foreach (FieldInfo field in GetMeta(GetType()).OwnedFields)
			{
				BusinessObjectList list = field.GetValue(this) as BusinessObjectList;
				if (list != null)
					field.SetValue(clone, list.CloneFor(clone, (CloneAttribute)Attribute.GetCustomAttribute(field, typeof(CloneAttribute))));
			}
			for (Type type = GetType(); type != typeof(BusinessObject); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (field.IsDefined(typeof(ConstCloneAttribute), false))
						field.SetValue(clone, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			return clone;
		}

		/// <summary>Saves the object and the lists it owns in one transaction.</summary>
		public void CommitChanges()
		{
			ITransactionProvider transaction = commitDepth == 0 ? Transaction : null;
			commitDepth++;
			try
			{
				if (transaction != null)
					transaction.Begin();
				Save(new HashSet<object>(), false);
				if (transaction != null)
					transaction.Commit();
			}
			catch
			{
				if (transaction != null)
					transaction.Rollback();
				throw;
			}
			finally
			{
				commitDepth--;
			}
		}

		/// <summary>Inserts, updates or deletes this object, then does the same for the items of its lists.</summary>
		internal void Save(HashSet<object> done, bool delete)
		{
			if (!isCommittable || !done.Add(this))
				return;
			if (delete || isDeleted)
			{
				isDeleted = false;
				if (isNew)
					return;
				OnBeforeDelete();
				foreach (BusinessObjectList list in OwnedLists())
					list.Save(this, done, true);
				OnDelete();
				BusinessObject registered;
				string key = ScopeKey();
				if (ScopeOf(GetType()).TryGetValue(key, out registered) && registered == this)
					ScopeOf(GetType()).Remove(key);
				return;
			}
			OnPropertyGet();
			RunRules(ExoRule.RuleInvocationType.BeforeBusinessOperation);
			if (isNew)
			{
				OnInsert();
				Register();
				isInitialized = true;
			}
			else if (isDirty)
				OnUpdate();
			isDirty = false;
			foreach (BusinessObjectList list in OwnedLists())
				list.Save(this, done, false);
		}

		/// <summary>The lists that this object loads and keeps.</summary>
		IEnumerable<BusinessObjectList> OwnedLists()
		{
			foreach (FieldInfo field in GetMeta(GetType()).OwnedFields)
			{
				BusinessObjectList list = field.GetValue(this) as BusinessObjectList;
				if (list != null && list.Owner == this && list.IsOwned)
					yield return list;
			}
		}

		/// <summary>Makes this object the owner of the lists and references in its fields.</summary>
		void SetOwners()
		{
			foreach (FieldInfo field in GetMeta(GetType()).OwnedFields)
			{
				IOwned owned = field.GetValue(this) as IOwned;
				if (owned != null)
					owned.Owner = this;
			}
		}

		void RunPendingRules()
		{
			if (pendingRules == null)
				return;
			List<ExoRule.IRule> rules = pendingRules;
			pendingRules = null;
			foreach (ExoRule.IRule rule in rules)
				rule.Run(this);
		}

		void RunRules(ExoRule.RuleInvocationType when)
		{
			RunPendingRules();
			foreach (ExoRule.IRule rule in GetMeta(GetType()).Rules)
				if (rule.InvocationType == when)
					rule.Run(this);
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			OnDeserialization();
			SetOwners();
		}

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
		protected GuidBusinessObject(Guid id) : base(id) { this.id = id; Register(); }
		public Guid Id { get { return id; } set { id = value; } }
		public override object GetId() { return id; }
	}
}

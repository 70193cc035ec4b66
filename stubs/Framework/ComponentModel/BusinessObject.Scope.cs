// Stand-in for the maker's framework (OBSAVEL.ComponentModel): the thread's identity map of business objects, and loading them from rows.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web;

namespace OBSAVEL.ComponentModel
{
	public abstract partial class BusinessObject
	{
		const string ScopeItem = "OBSAVEL.ComponentModel.BusinessObject.Scope";
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		[ThreadStatic]
		static Dictionary<string, BusinessObject> threadScope;
		const string CacheItem = "OBSAVEL.ComponentModel.BusinessObject.Cache";
		[ThreadStatic]
		static Hashtable threadCache;
		static readonly ConcurrentDictionary<Type, Meta> metas = new ConcurrentDictionary<Type, Meta>();

		/// <summary>Objects kept for this request, or this thread outside a request, by name; a missing name gives null. ResetThreadScopeContext empties it.</summary>
		public static IDictionary Cache
		{
			get
			{
				HttpContext http = HttpContext.Current;
				if (http == null)
					return threadCache ?? (threadCache = new Hashtable());
				Hashtable cache = (Hashtable)http.Items[CacheItem];
				if (cache == null)
					http.Items[CacheItem] = cache = new Hashtable();
				return cache;
			}
		}

		/// <summary>Objects of the types marked [ReadOnlyScope], shared by the whole process until CacheManager.Clear.</summary>
		static readonly ConcurrentDictionary<string, BusinessObject> readOnlyScope = new ConcurrentDictionary<string, BusinessObject>();

		static BusinessObject()
		{
			CacheManager.CacheCleared += delegate { readOnlyScope.Clear(); };
		}

		/// <summary>Where objects of the type are kept: the process-wide scope for [ReadOnlyScope] types, else the objects loaded
		/// in this request, or in this thread outside a request, by root type and id.</summary>
		static IDictionary<string, BusinessObject> ScopeOf(Type type)
		{
			if (GetMeta(type).ReadOnly)
				return readOnlyScope;
			HttpContext http = HttpContext.Current;
			if (http == null)
				return threadScope ?? (threadScope = new Dictionary<string, BusinessObject>());
			Dictionary<string, BusinessObject> scope = (Dictionary<string, BusinessObject>)http.Items[ScopeItem];
			if (scope == null)
				http.Items[ScopeItem] = scope = new Dictionary<string, BusinessObject>();
			return scope;
		}

		internal static void ResetScope()
		{
			if (HttpContext.Current != null)
			{
				HttpContext.Current.Items.Remove(ScopeItem);
				HttpContext.Current.Items.Remove(CacheItem);
			}
			threadScope = null;
			threadCache = null;
		}

		/// <summary>The object with the id in its text form: "guid", "c", or "guid,guid" for a two-part id.</summary>
		public static BusinessObject GetInstance(Type type, string id)
		{
			if (String.IsNullOrEmpty(id))
				return null;
			return GetInstance(type, id.Split(',').Cast<object>().ToArray());
		}

		/// <summary>The object with the id, from the thread's scope or made there; null for a null id. Types with [InheritanceScheme] are loaded at once, as the subclass their row names (null when there is no row).</summary>
		public static BusinessObject GetInstance(Type type, params object[] ids)
		{
			Meta meta = GetMeta(type);
			if (ids == null || ids.Length != meta.KeyTypes.Length)
				throw new ArgumentException("The id of " + type.FullName + " has " + meta.KeyTypes.Length + " part(s).", "ids");
			object[] key = new object[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				key[i] = ToKey(ids[i], meta.KeyTypes[i]);
				if (DataConverter.IsNull(key[i]))
					return null;
			}
			BusinessObject instance;
			if (ScopeOf(type).TryGetValue(ScopeKey(meta, key), out instance))
				return instance;
			if (!meta.Eager)
				return Create(type, key);
			for (Type load = type; ; )
			{
				using (IDataReader data = Prototype(load).GetData(Ids(key)))
				{
					if (data == null || !data.Read())
						return null;
					Type subclass = Subclass(load, data);
					if (subclass == load || GetDataOf(subclass) == GetDataOf(load))
						return Init(Create(subclass, key), data);
					load = subclass;
				}
			}
		}

		/// <summary>The object of a row that a list reads: the registered one, or a new one of the subclass the row names.</summary>
		internal static BusinessObject FromRow(Type type, IDataRecord row)
		{
			Meta meta = GetMeta(type);
			object[] key = RowKey(meta, row);
			BusinessObject instance;
			if (!ScopeOf(type).TryGetValue(ScopeKey(meta, key), out instance))
				return Init(Create(Subclass(type, row), key), row);
			if (instance.isNew || instance.isInitialized)
				return instance;
			return Init(instance, row);
		}

		/// <summary>A list whose object is made on first use as new T(loader()).</summary>
		public static Reference<T> CreateListReference<T>(CachedDataLoader loader) where T : class
		{
			return new Reference<T>(delegate (object owner)
			{
				using (IDataReader data = loader())
					return (T)typeof(T).GetConstructor(new Type[] { typeof(IDataReader) }).Invoke(new object[] { data });
			});
		}

		/// <summary>A list made on first use as new T(loader, ownerPropertyName), owned by the object whose field holds the reference.</summary>
		public static Reference<T> CreateListReference<T>(ListLoader loader, string ownerPropertyName) where T : class
		{
			return new Reference<T>(delegate (object owner)
			{
				BusinessObjectList list = (BusinessObjectList)typeof(T).GetConstructor(new Type[] { typeof(ListLoader), typeof(string) }).Invoke(new object[] { loader, ownerPropertyName });
				list.Owner = owner;
				return (T)(object)list;
			});
		}

		/// <summary>Loads this object, with every other registered object of its type in the scope that is not loaded yet, in one GetData call. An object without a row becomes new.</summary>
		void LoadBatch()
		{
			Type type = GetType();
			List<BusinessObject> batch = new List<BusinessObject> { this };
			foreach (BusinessObject instance in ScopeOf(type).Values)
				if (instance.GetType() == type && !instance.isNew && !instance.isInitialized && instance != this)
					batch.Add(instance);
			IdentifierList ids = new IdentifierList();
			ILookup<string, BusinessObject> byKey = batch.ToLookup(instance => KeyOf(instance.GetId()));
			foreach (BusinessObject instance in batch)
			{
				instance.isInitialized = true;
				ids.Add(instance.GetId());
			}
			Meta meta = GetMeta(type);
			try
			{
				using (IDataReader data = GetData(ids))
				{
					while (data != null && data.Read())
					{
						foreach (BusinessObject instance in byKey[KeyOf(RowKey(meta, data))])
							if (batch.Remove(instance))
								Init(instance, data);
					}
				}
			}
			catch
			{
				foreach (BusinessObject instance in batch)
					instance.isInitialized = false;
				throw;
			}
			foreach (BusinessObject instance in batch)
				instance.isNew = true;
		}

		static BusinessObject Init(BusinessObject instance, IDataRecord row)
		{
			instance.isInitialized = true;
			instance.OnInit(row);
			instance.isDirty = false;
			return instance;
		}

		/// <summary>Makes the object of the id through its id constructor: (Guid), (char), or the types of its [Id] properties.</summary>
		static BusinessObject Create(Type type, object[] key)
		{
			Meta meta = GetMeta(type);
			Type[] types = meta.KeyTypes;
			object[] args = key;
			if (meta.IdProperties.Length > 1)
			{
				types = meta.IdProperties.Select(p => p.PropertyType).ToArray();
				args = new object[key.Length];
				for (int i = 0; i < key.Length; i++)
					args[i] = typeof(BusinessObject).IsAssignableFrom(types[i]) ? GetInstance(types[i], key[i]) : key[i];
			}
			ConstructorInfo constructor = type.GetConstructor(Members, null, types, null);
			if (constructor == null)
				throw new MissingMethodException(type.FullName + " has no constructor that takes its id.");
			BusinessObject instance = (BusinessObject)constructor.Invoke(args);
			instance.Register();
			return instance;
		}

		/// <summary>The subclass of type whose [TypeId] is the row's value in the column of the [TypeId] property.</summary>
		static Type Subclass(Type type, IDataRecord row)
		{
			Meta meta = GetMeta(type);
			int ordinal = meta.TypeIdProperty == null ? -1 : Ordinal(row, meta.TypeIdProperty.Name);
			object value = ordinal < 0 ? null : row.GetValue(ordinal);
			Type subclass;
			if (value != null && GetMeta(meta.Root).Subclasses.TryGetValue(Convert.ToString(value), out subclass) && type.IsAssignableFrom(subclass))
				return subclass;
			return type;
		}

		/// <summary>The class whose GetData the type uses.</summary>
		static Type GetDataOf(Type type)
		{
			return type.GetMethod("GetData", Members, null, new Type[] { typeof(IdentifierList) }, null).DeclaringType;
		}

		/// <summary>An object of the type, not constructed, whose GetData reads rows.</summary>
		static BusinessObject Prototype(Type type)
		{
			Meta meta = GetMeta(type);
			return meta.Prototype ?? (meta.Prototype = (BusinessObject)FormatterServices.GetUninitializedObject(type));
		}

		static IdentifierList Ids(object[] key)
		{
			IdentifierList ids = new IdentifierList();
			ids.Add(key.Length == 1 ? key[0] : key);
			return ids;
		}

		/// <summary>The id part as its key type: strings parse to Guid or char.</summary>
		static object ToKey(object value, Type type)
		{
			if (value == null || value is DBNull)
				return null;
			if (type == typeof(Guid) && !(value is Guid))
				return new Guid(value.ToString());
			if (type == typeof(char) && !(value is char))
				return value.ToString().Length == 0 ? '\0' : value.ToString()[0];
			return value;
		}

		/// <summary>The id in a row: the values of the key columns as their key types.</summary>
		static object[] RowKey(Meta meta, IDataRecord row)
		{
			object[] key = new object[meta.KeyTypes.Length];
			for (int i = 0; i < key.Length; i++)
				key[i] = ToKey(row.GetValue(Ordinal(row, meta.KeyColumns[i])), meta.KeyTypes[i]);
			return key;
		}

		/// <summary>The text form of an id: its parts joined with ",".</summary>
		static string KeyOf(object id)
		{
			object[] values = id is object[] ? (object[])id : id is Identifier ? ((Identifier)id).Values : new object[] { id };
			return String.Join(",", values.Select(v => Convert.ToString(v)));
		}

		static string ScopeKey(Meta meta, object id)
		{
			return meta.Root.FullName + ":" + KeyOf(id);
		}

		/// <summary>This object's key in its scope.</summary>
		string ScopeKey()
		{
			return ScopeKey(GetMeta(GetType()), GetId());
		}

		static int Ordinal(IDataRecord row, string name)
		{
			for (int i = 0; i < row.FieldCount; i++)
				if (String.Equals(row.GetName(i), name, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		static Meta GetMeta(Type type)
		{
			return metas.GetOrAdd(type, t => new Meta(t));
		}

		/// <summary>What the framework reads off a business class by reflection.</summary>
		sealed class Meta
		{
			/// <summary>The topmost class under GuidBusinessObject or BusinessObject; the scope keys ids by it.</summary>
			public readonly Type Root;
			/// <summary>The [Id] properties in their order; empty for Guid-keyed classes.</summary>
			public readonly PropertyInfo[] IdProperties;
			public readonly Type[] KeyTypes;
			/// <summary>The columns of a row that hold the id: "id", or those of the [Id] properties.</summary>
			public readonly string[] KeyColumns;
			public readonly PropertyInfo TypeIdProperty;
			/// <summary>Loaded at once by GetInstance, to learn the subclass.</summary>
			public readonly bool Eager;
			/// <summary>Kept in the process-wide scope: the class is marked [ReadOnlyScope].</summary>
			public readonly bool ReadOnly;
			/// <summary>Instance fields holding lists or references that the object owns.</summary>
			public readonly FieldInfo[] OwnedFields;
			public readonly ExoRule.IRule[] Rules;
			readonly Lazy<Dictionary<string, Type>> subclasses;
			public BusinessObject Prototype;

			public Meta(Type type)
			{
				Root = type;
				while (Root.BaseType != typeof(GuidBusinessObject) && Root.BaseType != typeof(BusinessObject) && Root.BaseType != typeof(object))
					Root = Root.BaseType;
				PropertyInfo[] properties = type.GetProperties(Members);
				IdProperties = typeof(GuidBusinessObject).IsAssignableFrom(type) ? new PropertyInfo[0] :
					properties.Where(p => Attribute.IsDefined(p, typeof(IdAttribute))).OrderBy(p => ((IdAttribute)Attribute.GetCustomAttribute(p, typeof(IdAttribute))).Order).ToArray();
				KeyTypes = IdProperties.Length == 0 ? new Type[] { typeof(Guid) } :
					IdProperties.Select(p => typeof(BusinessObject).IsAssignableFrom(p.PropertyType) ? GetMeta(p.PropertyType).KeyTypes[0] : p.PropertyType).ToArray();
				KeyColumns = IdProperties.Length < 2 ? new string[] { "id" } :
					IdProperties.Select(p => ((IdAttribute)Attribute.GetCustomAttribute(p, typeof(IdAttribute))).Name ?? p.Name).ToArray();
				TypeIdProperty = properties.FirstOrDefault(p => Attribute.IsDefined(p, typeof(TypeIdAttribute)));
				Eager = TypeIdProperty != null && Attribute.IsDefined(type, typeof(InheritanceSchemeAttribute), true);
				ReadOnly = Attribute.IsDefined(Root, typeof(ReadOnlyScopeAttribute), true);
				List<FieldInfo> fields = new List<FieldInfo>();
				List<ExoRule.IRule> rules = new List<ExoRule.IRule>();
				for (Type t = type; t != typeof(BusinessObject); t = t.BaseType)
				{
					fields.AddRange(t.GetFields(Members | BindingFlags.DeclaredOnly).Where(f => typeof(IOwned).IsAssignableFrom(f.FieldType)));
					rules.AddRange(t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(f => typeof(ExoRule.IRule).IsAssignableFrom(f.FieldType)).Select(f => (ExoRule.IRule)f.GetValue(null)));
				}
				OwnedFields = fields.ToArray();
				Rules = rules.ToArray();
				Type root = Root;
				subclasses = new Lazy<Dictionary<string, Type>>(() => FindSubclasses(root));
			}

			/// <summary>The classes under the root, by the value of their own [TypeId].</summary>
			public Dictionary<string, Type> Subclasses { get { return subclasses.Value; } }

			static Dictionary<string, Type> FindSubclasses(Type root)
			{
				Dictionary<string, Type> found = new Dictionary<string, Type>();
				foreach (Type type in root.Assembly.GetTypes())
				{
					TypeIdAttribute typeId = (TypeIdAttribute)Attribute.GetCustomAttribute(type, typeof(TypeIdAttribute), false);
					if (typeId != null && typeId.Id != null && root.IsAssignableFrom(type) && !type.IsAbstract)
						found[Convert.ToString(typeId.Id)] = type;
				}
				return found;
			}
		}
	}
}

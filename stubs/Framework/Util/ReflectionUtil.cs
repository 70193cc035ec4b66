// Stand-in for the maker's framework (OBSAVEL.Util): creates objects from a type or a type name.
using System;
using System.Reflection;

namespace OBSAVEL.Util
{
	/// <summary>Creates objects through their constructors, public or not.</summary>
	public static class ReflectionUtil
	{
		const BindingFlags ConstructorFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance;

		public static object CreateObject(Type type, params object[] args)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			return Activator.CreateInstance(type, ConstructorFlags, null, args, null);
		}

		/// <summary>The name may be assembly-qualified; otherwise the loaded assemblies are searched.</summary>
		public static object CreateObject(string typeName, object[] args)
		{
			return CreateObject(GetType(typeName), args);
		}

		public static T CreateObject<T>(string typeName)
		{
			return (T) CreateObject(typeName, new object[0]);
		}

		static Type GetType(string typeName)
		{
			Type type = Type.GetType(typeName, false);
			if (type != null)
				return type;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(typeName, false);
				if (type != null)
					return type;
			}
			throw new TypeLoadException("Type " + typeName + " could not be found.");
		}
	}
}

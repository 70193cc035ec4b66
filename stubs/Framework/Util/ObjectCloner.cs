// Stand-in for the maker's framework (OBSAVEL.Util): copies an object, deep or shallow.
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace OBSAVEL.Util
{
	/// <summary>A deep copy goes through binary serialization (the type must be [Serializable]); a shallow copy is MemberwiseClone.</summary>
	public static class ObjectCloner
	{
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		public static object Clone(object source, bool deep)
		{
			if (source == null)
				return null;
			if (!deep)
				return memberwiseClone.Invoke(source, null);
			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, source);
				stream.Position = 0;
				return formatter.Deserialize(stream);
			}
		}
	}
}

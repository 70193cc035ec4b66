// Stand-in for the maker's framework (OBSAVEL.Util): copies an object deeply.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace OBSAVEL.Util
{
	/// <summary>Copies through binary serialization (the type must be [Serializable]); callers ask for deep copies only.</summary>
	public static class ObjectCloner
	{
		public static object Clone(object source, bool deep)
		{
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

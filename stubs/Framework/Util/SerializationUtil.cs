// Stand-in for the maker's framework (OBSAVEL.Util): object to text and back, as base64 binary or as XML.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace OBSAVEL.Util
{
	/// <summary>Base64 of binary serialization (one line, no breaks), or XmlSerializer text. Null stays null.</summary>
	public static class SerializationUtil
	{
		public static string SerializeBase64(object value)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, value);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		public static object DeserializeBase64(string text)
		{
			if (text == null)
				return null;
			using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(text.Trim())))
				return new BinaryFormatter().Deserialize(stream);
		}

		public static string SerializeXml(object value)
		{
			if (value == null)
				return null;
			using (StringWriter writer = new StringWriter())
			{
				new XmlSerializer(value.GetType()).Serialize(writer, value);
				return writer.ToString();
			}
		}

		public static object DeserializeXml(string xml, Type type)
		{
			if (xml == null)
				return null;
			using (StringReader reader = new StringReader(xml))
				return new XmlSerializer(type).Deserialize(reader);
		}
	}
}

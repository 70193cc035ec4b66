// Stand-in for the maker's framework (OBSAVEL.Data): the rows of a command, read into memory, with DataConverter's null values for NULL.
using System;
using System.Collections.Generic;
using System.Data;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Data
{
	/// <summary>
	/// The first result of a reader, read to the end when made, so it holds no connection. NULL reads as DataConverter's null values:
	/// GetString gives StringNull, GetGuid GuidNull, GetChar '\0', GetInt32 Int32.MinValue, GetValue null; GetChar of a text gives its first char.
	/// </summary>
	sealed class BufferedDataReader : IDataReader
	{
		readonly string[] names;
		readonly Type[] types;
		readonly string[] typeNames;
		readonly List<object[]> rows = new List<object[]>();
		readonly int recordsAffected;
		int position = -1;
		bool closed;

		public BufferedDataReader(IDataReader reader)
		{
			int count = reader.FieldCount;
			names = new string[count];
			types = new Type[count];
			typeNames = new string[count];
			for (int i = 0; i < count; i++)
			{
				names[i] = reader.GetName(i);
				types[i] = reader.GetFieldType(i);
				typeNames[i] = reader.GetDataTypeName(i);
			}
			while (reader.Read())
			{
				object[] row = new object[count];
				reader.GetValues(row);
				rows.Add(row);
			}
			while (reader.NextResult())
				while (reader.Read()) { }
			recordsAffected = reader.RecordsAffected;
		}

		object Raw(int i)
		{
			if (position < 0 || position >= rows.Count)
				throw new InvalidOperationException("No current row.");
			return rows[position][i];
		}

		public bool Read() { return ++position < rows.Count; }
		public bool NextResult() { position = rows.Count; return false; }
		public void Close() { closed = true; }
		public void Dispose() { Close(); }
		public bool IsClosed { get { return closed; } }
		public int Depth { get { return 0; } }
		public int RecordsAffected { get { return recordsAffected; } }
		public int FieldCount { get { return names.Length; } }

		public string GetName(int i) { return names[i]; }
		public Type GetFieldType(int i) { return types[i]; }
		public string GetDataTypeName(int i) { return typeNames[i]; }

		/// <summary>The column's ordinal: the exact name first, else one that differs only in case (unquoted names come back in lower case).</summary>
		public int GetOrdinal(string name)
		{
			int ordinal = Array.IndexOf(names, name);
			if (ordinal < 0)
				ordinal = Array.FindIndex(names, n => String.Equals(n, name, StringComparison.OrdinalIgnoreCase));
			if (ordinal < 0)
				throw new IndexOutOfRangeException("No column " + name + ".");
			return ordinal;
		}

		public object GetValue(int i) { return Raw(i); }
		public bool IsDBNull(int i) { return Raw(i) is DBNull; }
		public object this[int i] { get { return GetValue(i); } }
		public object this[string name] { get { return GetValue(GetOrdinal(name)); } }

		public int GetValues(object[] values)
		{
			int count = Math.Min(values.Length, names.Length);
			for (int i = 0; i < count; i++)
				values[i] = GetValue(i);
			return count;
		}

		public string GetString(int i) { object value = Raw(i); return value is DBNull ? DataConverter.StringNull : Convert.ToString(value); }

		public Guid GetGuid(int i)
		{
			object value = Raw(i);
			if (value is DBNull)
				return DataConverter.GuidNull;
			return value is Guid ? (Guid)value : new Guid(Convert.ToString(value));
		}

		public char GetChar(int i)
		{
			object value = Raw(i);
			if (value is DBNull)
				return '\0';
			string text = value as string;
			if (text != null)
				return text.Length == 0 ? '\0' : text[0];
			return Convert.ToChar(value);
		}

		public int GetInt32(int i) { object value = Raw(i); return value is DBNull ? Int32.MinValue : Convert.ToInt32(value); }
		public bool GetBoolean(int i) { object value = Raw(i); return !(value is DBNull) && Convert.ToBoolean(value); }
		public decimal GetDecimal(int i) { object value = Raw(i); return value is DBNull ? 0m : Convert.ToDecimal(value); }
		public double GetDouble(int i) { object value = Raw(i); return value is DBNull ? 0d : Convert.ToDouble(value); }
		public float GetFloat(int i) { object value = Raw(i); return value is DBNull ? 0f : Convert.ToSingle(value); }
		public short GetInt16(int i) { object value = Raw(i); return value is DBNull ? (short)0 : Convert.ToInt16(value); }
		public long GetInt64(int i) { object value = Raw(i); return value is DBNull ? 0L : Convert.ToInt64(value); }
		public byte GetByte(int i) { object value = Raw(i); return value is DBNull ? (byte)0 : Convert.ToByte(value); }
		public DateTime GetDateTime(int i) { object value = Raw(i); return value is DBNull ? DateTime.MinValue : Convert.ToDateTime(value); }

		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			byte[] bytes = Raw(i) as byte[] ?? new byte[0];
			if (buffer == null)
				return bytes.Length;
			int count = (int)Math.Max(0, Math.Min(length, bytes.Length - fieldOffset));
			Array.Copy(bytes, fieldOffset, buffer, bufferoffset, count);
			return count;
		}

		public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
		{
			string text = GetString(i) ?? "";
			if (buffer == null)
				return text.Length;
			int count = (int)Math.Max(0, Math.Min(length, text.Length - fieldoffset));
			text.CopyTo((int)fieldoffset, buffer, bufferoffset, count);
			return count;
		}

		public IDataReader GetData(int i) { throw new NotSupportedException(); }

		/// <summary>The columns' names, ordinals and types, as DataTable.Load reads them.</summary>
		public DataTable GetSchemaTable()
		{
			DataTable schema = new DataTable("SchemaTable");
			schema.Columns.Add("ColumnName", typeof(string));
			schema.Columns.Add("ColumnOrdinal", typeof(int));
			schema.Columns.Add("DataType", typeof(Type));
			schema.Columns.Add("AllowDBNull", typeof(bool));
			for (int i = 0; i < names.Length; i++)
				schema.Rows.Add(names[i], i, types[i], true);
			return schema;
		}
	}
}

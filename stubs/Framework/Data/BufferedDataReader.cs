// Stand-in for the maker's framework (OBSAVEL.Data): the rows of a command, read into memory, with DataConverter's null values for NULL.
using System;
using System.Collections.Generic;
using System.Data;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Data
{
	/// <summary>
	/// The first result of a reader, read to the end when made, so it holds no connection. NULL reads as DataConverter's null values:
	/// GetString gives StringNull, GetGuid GuidNull, GetChar '\0', GetInt32 Int32.MinValue, GetValue DBNull; GetChar of a text gives its first char.
	/// </summary>
	sealed class BufferedDataReader : IDataReader
	{
		readonly string[] names;
		readonly List<object[]> rows = new List<object[]>();
		int position = -1;
		bool closed;

		public BufferedDataReader(IDataReader reader)
		{
			names = new string[reader.FieldCount];
			for (int i = 0; i < names.Length; i++)
				names[i] = reader.GetName(i);
			while (reader.Read())
			{
				object[] row = new object[names.Length];
				reader.GetValues(row);
				rows.Add(row);
			}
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
		public int RecordsAffected { get { throw new NotSupportedException(); } }
		public int FieldCount { get { return names.Length; } }

		public string GetName(int i) { return names[i]; }
		public Type GetFieldType(int i) { throw new NotSupportedException(); }
		public string GetDataTypeName(int i) { throw new NotSupportedException(); }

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

		/// <summary>The value converted, or nullValue for NULL.</summary>
		T Get<T>(int i, T nullValue, Func<object, T> convert)
		{
			object value = Raw(i);
			return value is DBNull ? nullValue : convert(value);
		}

		public string GetString(int i) { return Get(i, DataConverter.StringNull, Convert.ToString); }
		public Guid GetGuid(int i) { return Get(i, DataConverter.GuidNull, value => value is Guid ? (Guid)value : new Guid(Convert.ToString(value))); }
		public char GetChar(int i) { return Get(i, '\0', value => value is string ? ((string)value + "\0")[0] : Convert.ToChar(value)); }
		public int GetInt32(int i) { return Get(i, Int32.MinValue, Convert.ToInt32); }
		public bool GetBoolean(int i) { return Get(i, false, Convert.ToBoolean); }
		public decimal GetDecimal(int i) { return Get(i, 0m, Convert.ToDecimal); }
		public double GetDouble(int i) { throw new NotSupportedException(); }
		public float GetFloat(int i) { throw new NotSupportedException(); }
		public short GetInt16(int i) { throw new NotSupportedException(); }
		public long GetInt64(int i) { throw new NotSupportedException(); }
		public byte GetByte(int i) { throw new NotSupportedException(); }
		public DateTime GetDateTime(int i) { throw new NotSupportedException(); }
		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
		public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
		public IDataReader GetData(int i) { throw new NotSupportedException(); }
		public DataTable GetSchemaTable() { throw new NotSupportedException(); }
	}
}

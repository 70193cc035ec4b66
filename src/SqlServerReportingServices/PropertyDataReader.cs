/*
 * Presents a dictionary of string properties as a data reader with exactly one record and one
 * field per property, in the dictionary's enumeration order. Read moves a position from -1 to 0
 * and then past the single record. Close marks the reader closed by setting that position to a
 * sentinel.
 */
using System.Collections.Generic;
using System.Data;
using System;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	class PropertyDataReader : IDataReader
	{
		const int CLOSED = int.MaxValue;
		object[] values;
		Dictionary<string, int> ordinals;
		string[] names;
		/// <summary>
		/// The position is -1 before the first Read, 0 on the record, and CLOSED after Close.
		/// </summary>
		int pos = -1;
		int recs = 1;
		public PropertyDataReader(IDictionary<string, string> properties)
		{
			values = new object[properties.Count];
			names = new string[properties.Count];
			// Lookups ignore case. If two keys differ only in case, the later key's ordinal wins,
			// while both keys stay in names and values.
			ordinals = new Dictionary<string, int>(properties.Count, StringComparer.OrdinalIgnoreCase);
			int i=0;
			foreach(KeyValuePair<string, string> prop in properties)
			{
				names[i] = prop.Key;
				values[i] = prop.Value;
				ordinals[prop.Key] = i;
				i++;
			}
		}
		#region IDataReader Members

		public int RecordsAffected
		{
			get 
			{ 
				return recs;
			}
		}

		public bool IsClosed
		{
			get { return pos == CLOSED; }
		}

		public bool NextResult()
		{
			return false;
		}
		public void Close()
		{
			pos = CLOSED;
		}

		public bool Read()
		{
			pos++;
			// The first call gives 0 < 1 and true; the second gives 1 < 1 and false.
			return pos < recs;
		}

		public int Depth
		{
			get { return 0; }
		}

		public DataTable GetSchemaTable()
		{
			return null;
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Close();
		}

		#endregion

		#region IDataRecord Members

		/// <summary>
		/// Values come from the dictionary as strings or null, so this cast and the other
		/// value-type casts below throw for every stored value. GetString is the typed getter that
		/// fits.
		/// </summary>
		public int GetInt32(int i)
		{
			return (int)values[i];
		}

		public object this[string name]
		{
			get { return GetValue(GetOrdinal(name)); }
		}

		object IDataRecord.this[int i]
		{
			get { return values[i]; }
		}

		public object GetValue(int i)
		{
			return values[i];
		}

		public bool IsDBNull(int i)
		{
			return values[i] == null;
		}

		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			throw new NotImplementedException();
		}

		public byte GetByte(int i)
		{
			return (byte)values[i];
		}

		public Type GetFieldType(int i)
		{
			return values[i] != null ? values[i].GetType() : null;
		}

		public decimal GetDecimal(int i)
		{
			return (decimal)values[i];
		}

		public int GetValues(object[] values)
		{
			int c = 0;
			// Copies as many values as both arrays can hold and returns that count, e.g. 2 for a
			// 5-field reader given a 2-slot array.
			for(; c < this.values.Length && c < values.Length; c++)
				values[c] = this.values[c];
			return c;
		}

		public string GetName(int i)
		{
			return names[i];
		}

		public int FieldCount
		{
			get { return values.Length; }
		}

		public long GetInt64(int i)
		{
			return (long)values[i];
		}

		public double GetDouble(int i)
		{
			return (double)values[i];
		}

		public bool GetBoolean(int i)
		{
			return (bool)values[i];
		}

		public Guid GetGuid(int i)
		{
			return (Guid)values[i];
		}

		public DateTime GetDateTime(int i)
		{
			return (DateTime)values[i];
		}

		public int GetOrdinal(string name)
		{
			int i;
			// An unknown name throws instead of returning -1.
			if(!ordinals.TryGetValue(name, out i))
				throw new ArgumentOutOfRangeException("name", name, "Invalid field name: " + name);
			return i;
		}

		public string GetDataTypeName(int i)
		{
			return GetFieldType(i).FullName;
		}

		public float GetFloat(int i)
		{
			return (float)values[i];
		}

		public IDataReader GetData(int i)
		{
			return (IDataReader)values[i];
		}

		public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
		{
			throw new NotImplementedException();
		}

		public string GetString(int i)
		{
			return (string)values[i];
		}

		public char GetChar(int i)
		{
			return (char)values[i];
		}

		public short GetInt16(int i)
		{
			return (short)values[i];
		}

		#endregion
	}
}

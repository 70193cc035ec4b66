// Stand-in for the maker's framework (OBSAVEL.ComponentModel): a value that is loaded once, on first use.
using System;

namespace OBSAVEL.ComponentModel
{
	/// <summary>Loads the object.</summary>
	public delegate object CachedObjectLoader();

	/// <summary>Calls the loader the first time Object is read and keeps the result.</summary>
	[Serializable]
	public class CachedObject
	{
		readonly CachedObjectLoader loader;
		readonly object sync = new object();
		object value;
		bool loaded;

		public CachedObject(CachedObjectLoader loader)
		{
			this.loader = loader;
		}

		public object Object
		{
			get
			{
				lock (sync)
				{
					if (!loaded)
					{
						value = loader();
						loaded = true;
					}
					return value;
				}
			}
		}
	}
}

// Stand-in for the maker's framework (OBSAVEL.ComponentModel): tells the caches of the application to empty themselves.
using System;

namespace OBSAVEL.ComponentModel
{
	/// <summary>Raises CacheCleared when Clear is called; caches subscribe to drop what they hold.</summary>
	public static class CacheManager
	{
		public static event EventHandler CacheCleared;

		public static void Clear()
		{
			EventHandler handler = CacheCleared;
			if (handler != null)
				handler(null, EventArgs.Empty);
		}
	}
}

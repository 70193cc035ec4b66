// Stand-in for the maker's framework (OBSAVEL.Collections): copies the items of one collection into a list.
using System.Collections;

namespace OBSAVEL.Collections
{
	/// <summary>Transform.Of&lt;T&gt;(source).Into(list) adds every item of source, cast to T, to the list.</summary>
	public static class Transform
	{
		public static Items<T> Of<T>(IEnumerable source)
		{
			return new Items<T>(source);
		}

		/// <summary>The items to copy, typed as T.</summary>
		public class Items<T>
		{
			readonly IEnumerable source;

			internal Items(IEnumerable source)
			{
				this.source = source;
			}

			public void Into(IList target)
			{
				if (source == null)
					return;
				foreach (T item in source)
					target.Add(item);
			}
		}
	}
}

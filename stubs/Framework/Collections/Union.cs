// Stand-in for the maker's framework (OBSAVEL.Collections): several sets enumerated one after another.
using System.Collections;

namespace OBSAVEL.Collections
{
	/// <summary>Enumerates the items of each set in turn; null sets are skipped.</summary>
	public class Union : IEnumerable
	{
		readonly IEnumerable[] sets;

		public Union(params IEnumerable[] sets)
		{
			this.sets = sets ?? new IEnumerable[0];
		}

		public IEnumerator GetEnumerator()
		{
			foreach (IEnumerable set in sets)
			{
				if (set == null)
					continue;
				foreach (object item in set)
					yield return item;
			}
		}
	}
}

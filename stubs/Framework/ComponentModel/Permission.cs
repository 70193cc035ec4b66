// Stand-in for the maker's framework (OBSAVEL.ComponentModel): whether the user may do something.
using System;

namespace OBSAVEL.ComponentModel
{
	/// <summary>Whether something is granted: a &amp; b grants only when both grant; converts to bool, so "x.CanView == true" works.</summary>
	[Serializable]
	public struct Permission
	{
		readonly bool granted;

		Permission(bool granted)
		{
			this.granted = granted;
		}

		public static readonly Permission Grant = new Permission(true);

		public static Permission operator &(Permission a, Permission b)
		{
			return new Permission(a.granted && b.granted);
		}

		public static implicit operator bool(Permission permission)
		{
			return permission.granted;
		}
	}
}

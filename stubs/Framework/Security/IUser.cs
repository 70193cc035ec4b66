// Stand-in for the maker's framework (OBSAVEL.Security.Authentication): the signed-in user, as the current principal.
using System.Security.Principal;

namespace OBSAVEL.Security.Authentication
{
	public interface IUser : IPrincipal { }
}

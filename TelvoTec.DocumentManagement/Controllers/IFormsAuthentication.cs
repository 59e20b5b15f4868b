/*
 * Declares signing a user in, with an optional persistent cookie, and out.
 */
using System.Security.Principal;

namespace TelvoTec.DocumentManagement.Controllers
{
	public interface IFormsAuthentication
	{
		void SignIn(string userName, bool createPersistentCookie);
		void SignOut();
	}
}

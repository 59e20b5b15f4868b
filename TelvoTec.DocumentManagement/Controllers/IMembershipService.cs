/*
 * Declares membership operations: validating credentials, creating a user with a status result,
 * changing a password, and exposing the minimum password length.
 */
using System.Security.Principal;
using System.Web.Security;

namespace TelvoTec.DocumentManagement.Controllers
{
	public interface IMembershipService
	{
		int MinPasswordLength { get; }
		bool ValidateUser(string userName, string password);
		MembershipCreateStatus CreateUser(string userName, string password, string email);
		bool ChangePassword(string userName, string oldPassword, string newPassword);
	}
}

/*
 * Adds no members to IValidator; it fixes the type to UserViewModel.
 */
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Helpers.Validators
{
	public interface IUserValidator : IValidator<UserViewModel>
	{
	}
}

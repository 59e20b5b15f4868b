/*
 * Adds no members to IValidator; it fixes the type to TeamViewModel.
 */
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Helpers.Validators
{
	public interface ITeamValidator : IValidator<TeamViewModel>
	{
	}
}

/*
 * Adds no members to IValidator; it fixes the type to WorkshopViewModel.
 */
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Helpers.Validators
{
	public interface IWorkshopValidator : IValidator<WorkshopViewModel>
	{
	}
}

/*
 * Declares validation of a view model set through ViewModel, with separate insert and update
 * checks and their collected errors.
 */
using TelvoTec.DocumentManagement.Infrastructure;

namespace TelvoTec.DocumentManagement.Helpers.Validators
{
	public interface IValidator<T>
	{
		T ViewModel { get; set; }
		bool IsInsertValid();
		ValidationError[] GetInsertValidationErrors();
		bool IsUpdateValid();
		ValidationError[] GetUpdateValidationErrors();
	}
}

/*
 * Validates a WorkshopViewModel: Name must be filled and unique according to the workshop
 * repository, and a manager and a team must be chosen. Setting ViewModel starts a new error list,
 * an Is method adds errors to it, and a Get method returns a copy. So callers set the model, call
 * the check, then read the errors. Insert and update apply the same rules.
 */
using System.Collections.Generic;
using TelvoTec.DocumentManagement.Core.Models.Repositories;
using TelvoTec.DocumentManagement.Infrastructure;
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Helpers.Validators.Impl
{
	public class WorkshopValidator : IWorkshopValidator
	{
		#region Members

		private WorkshopViewModel _viewModel;
		private List<ValidationError> _validationErrors;
		private readonly IWorkshopRepository _workshopRepository;

		#endregion

		#region Constructor

		public WorkshopValidator(IWorkshopRepository workshopRepository)
		{
			_validationErrors = new List<ValidationError>();
			_workshopRepository = workshopRepository;
		}

		#endregion

		#region Implementation of IValidator<WorkshopViewModel>

		public WorkshopViewModel ViewModel
		{
			get { return _viewModel; }
			// Replacing the list here keeps errors from an earlier model out of the next check.
			set
			{
				_viewModel = value;
				_validationErrors = new List<ValidationError>();
			}
		}

		/// <summary>
		/// Each check appends to the current list, so checking twice without setting ViewModel
		/// again repeats the errors.
		/// </summary>
		public bool IsInsertValid()
		{
			return IsValid();
		}

		public ValidationError[] GetInsertValidationErrors()
		{
			return GetValidationErrors();
		}

		public bool IsUpdateValid()
		{
			return IsValid();
		}

		public ValidationError[] GetUpdateValidationErrors()
		{
			return GetValidationErrors();
		}

		#endregion

		#region Private methods

		private bool IsValid()
		{
			// An empty name skips the uniqueness lookup, so at most one Name error is added.
			bool passedValidation = !string.IsNullOrEmpty(_viewModel.Name);

			if (!passedValidation)
			{
				_validationErrors.Add(new ValidationError("Name must not be empty.", "Name"));
			}
			else
			{
				passedValidation = _workshopRepository.IsUniqueName(_viewModel.Id, _viewModel.Name);
				if (!passedValidation)
					_validationErrors.Add(new ValidationError("Name already exists. Chose another one.", "Name"));
			}

			// The flag is overwritten here, so the result depends only on the error count.
			passedValidation = _viewModel.ManagerId.HasValue;
			if (!passedValidation)
				_validationErrors.Add(new ValidationError("You have to select a manager.", "ManagerId"));

			passedValidation = _viewModel.TeamId.HasValue;
			if (!passedValidation)
				_validationErrors.Add(new ValidationError("You have to select a team.", "TeamId"));

			// Example: an empty name and no team gives two errors, so this returns false.
			return _validationErrors.Count == 0;
		}

		private ValidationError[] GetValidationErrors()
		{
			return _validationErrors.ToArray();
		}

		#endregion
	}
}

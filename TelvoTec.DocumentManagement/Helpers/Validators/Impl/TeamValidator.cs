/*
 * Validates a TeamViewModel, and the insert and update paths run the same checks. Setting
 * ViewModel stores it and starts a new error list. IsValid then appends errors, and both getters
 * return them as an array. ViewModel must therefore be set before validating, and errors are read
 * afterwards.
 */
using System.Collections.Generic;
using TelvoTec.DocumentManagement.Core.Models.Repositories;
using TelvoTec.DocumentManagement.Infrastructure;
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Helpers.Validators.Impl
{
    public class TeamValidator : ITeamValidator
    {
        private TeamViewModel _viewModel;
        private List<ValidationError> _validationErrors;
        private readonly ITeamRepository _teamRepository;

        public TeamValidator(ITeamRepository teamRepository)
        {
            _teamRepository = teamRepository;
        }


        public TeamViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                _validationErrors = new List<ValidationError>();
            }
        }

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

        private bool IsValid()
        {
           // An empty name skips the uniqueness lookup; otherwise the repository is asked about
           // the name together with the view model's Id.
           if (string.IsNullOrEmpty( _viewModel.Name))
               _validationErrors.Add(new ValidationError("Name must not be empty.","Name"));
           else if(!_teamRepository.IsUniqueName(_viewModel.Id,_viewModel.Name))
               _validationErrors.Add(new ValidationError("Name already exists. Chose another one.", "Name"));

           // The manager check runs whatever the name result was, so one call can report errors
           // for both fields.
           if(!_viewModel.ManagerId.HasValue)
               _validationErrors.Add(new ValidationError("You have to select a manager.", "ManagerId"));
           // Only the ViewModel setter clears the list, so validating twice without setting it
           // again appends the same errors a second time and still returns false.
           return _validationErrors.Count == 0;
        }

        private ValidationError[] GetValidationErrors()
        {
            return _validationErrors.ToArray();
        }
    }
}

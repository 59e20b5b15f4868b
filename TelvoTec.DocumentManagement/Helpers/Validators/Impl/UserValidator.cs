/*
 * Checks a UserViewModel before a new user is created. Setting ViewModel starts a fresh stored
 * error list. IsInsertValid collects errors for username, password, email and workshop membership
 * into a local list, copies them into the stored list and returns whether there were none.
 * GetInsertValidationErrors returns that stored list. The update methods throw
 * NotImplementedException.
 */
using System.Collections.Generic;
using TelvoTec.DocumentManagement.Core.Models;
using TelvoTec.DocumentManagement.Core.Models.Repositories;
using TelvoTec.DocumentManagement.Infrastructure;
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Helpers.Validators.Impl
{
    public class UserValidator: IUserValidator
    {
        private List<ValidationError> _insertValidationErrors;
        private UserViewModel _viewModel;
        private readonly IUserRepository _userRepository;

        public UserValidator(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        public UserViewModel ViewModel
        {
            set
            {
                _insertValidationErrors = new List<ValidationError>();
                _viewModel = value;
            }
            get { return _viewModel; }
        }

        public bool IsInsertValid()
        {
            // The result depends on this local list alone, so the return value reflects only the
            // current call.
            var errors = new List<ValidationError>();

            // With no view model, no checks run and the result is true. Each field's checks are
            // chained with else-if, so each field gets at most one error. Both uniqueness lookups
            // pass 0 as the id.
            if (ViewModel != null)
            {
                // Username is not empty or unique
                if (string.IsNullOrEmpty(_viewModel.Username))
                    errors.Add(new ValidationError("Username required.", "Username"));
                else if (!_userRepository.IsUniqueUserName(0, _viewModel.Username))
                    errors.Add(new ValidationError("Username already exists", "Username"));
                else if (!ValidationHelper.IsValidUsername(_viewModel.Username))
                    errors.Add(new ValidationError("Username contains illegal characters. Use only letters, number , '_' or '.'",
                        "Username"));

                // Password checks stop at the first failure: a 4-character password reports only
                // the length error, even if the confirmation also differs.
                if (string.IsNullOrEmpty(_viewModel.Password))
                    errors.Add(new ValidationError("Password required", "Password"));
                else if (_viewModel.Password.Length < 6)
                    errors.Add(new ValidationError("Password must be at least 6 characters long", "Password"));
                else if (_viewModel.Password != _viewModel.PasswordConfirm)
                    errors.Add(new ValidationError("Password must be confirmed", "PasswordConfirm"));

                // Email is not empty or unique
                if (string.IsNullOrEmpty(_viewModel.Email))
                    errors.Add(new ValidationError("Email required", "Email"));
                else if (!_userRepository.IsUniqueEmail(0, _viewModel.Email))
                    errors.Add(new ValidationError("Email already exists", "Email"));
                else if (!ValidationHelper.IsValidEmail(_viewModel.Email))
                    errors.Add(new ValidationError("Email is not valid", "Email"));

                // WorkshopMember users need a workshop and every other level must have none; a
                // WorkshopMember without a WorkshopID fails this check, and any other level with
                // one fails the next.
                if (_viewModel.UserLevel == (int)UserLevels.WorkshopMember && !_viewModel.WorkshopID.HasValue)
                    errors.Add(new ValidationError("User must belong to a Workshop", "WorkshopID"));
                if (_viewModel.UserLevel != (int)UserLevels.WorkshopMember && _viewModel.WorkshopID.HasValue)
                    errors.Add(new ValidationError("User with this Role cannot belong to a Workshop", "WorkshopID"));


                // Errors are appended rather than replaced, so the stored list holds only this
                // call's errors when ViewModel was set just before.
                _insertValidationErrors.AddRange(errors);
            }

            return errors.Count == 0;
        }

        /// <summary>
        /// Returns a copy as an array; it is empty until IsInsertValid has found errors.
        /// </summary>
        public ValidationError[] GetInsertValidationErrors()
        {
            return _insertValidationErrors.ToArray();
        }

        public bool IsUpdateValid()
        {
            throw new System.NotImplementedException();
        }

        public ValidationError[] GetUpdateValidationErrors()
        {
            throw new System.NotImplementedException();
        }
    }
}

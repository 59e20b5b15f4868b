/*
 * Converts between User entities and UserViewModel. Reading copies profile fields and reduces the
 * workshop to its id, but does not fill either password field. Writing capitalises the names,
 * lowercases the email and username, and resolves the workshop through the repository. It then
 * generates a new salt and hash from the view model's password.
 */
using TelvoTec.DocumentManagement.Core.Models;
using TelvoTec.DocumentManagement.Core.Models.Repositories;
using TelvoTec.DocumentManagement.Core.Services;
using TelvoTec.DocumentManagement.Infrastructure;
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Helpers.Mappers.Impl
{
	public class UserMapper : IUserMapper
	{
		#region Fields

		private readonly IWorkshopRepository _workshopRepository;
		private readonly ICryptographerService _cryptoService;

		#endregion

		#region Constructor

		public UserMapper(IWorkshopRepository workshopRepository, ICryptographerService cryptoService)
		{
			_workshopRepository = workshopRepository;
			_cryptoService = cryptoService;
		}

		#endregion

		#region Implementation of IMapper<UserViewModel,User>

		public UserViewModel MapToViewModel(User model)
		{
			UserViewModel viewModel = new UserViewModel();

			if (model != null)
			{
				viewModel.Id = model.ID;
				viewModel.Email = model.Email;
				viewModel.Firstname = model.Firstname;
				viewModel.Lastname = model.Lastname;
				viewModel.UserLevel = model.UserLevel;
				viewModel.Username = model.Username;
				if (model.Workshop == null)
					viewModel.WorkshopID = null;
				else
					viewModel.WorkshopID = model.Workshop.ID;
			}

			return viewModel;
		}

		public void MapToModel(UserViewModel viewModel, User model)
		{
			model.Firstname = viewModel.Firstname.CapFirstLetter();
			model.Lastname = viewModel.Lastname.CapFirstLetter();
			// ToLower is called on Email and Username directly, so a null in either throws
			// NullReferenceException.
			model.Email = viewModel.Email.ToLower();
			model.Username = viewModel.Username.ToLower();
			model.UserLevel = viewModel.UserLevel;

			if (viewModel.WorkshopID.HasValue)
			{
				model.Workshop = _workshopRepository.GetByID(viewModel.WorkshopID.Value);
			}
			else
			{
				// A missing WorkshopID detaches the user from any workshop instead of keeping the
				// old one.
				model.Workshop = null;
			}

			// A new salt is created on every call, so every mapping replaces the stored hash and
			// needs Password to be set.
			model.PasswordSalt = _cryptoService.CreateSalt();
			model.PasswordHash = _cryptoService.GetPasswordHash(viewModel.Password, model.PasswordSalt);
		}

		#endregion
	}
}

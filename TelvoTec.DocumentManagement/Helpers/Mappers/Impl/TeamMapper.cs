/*
 * Converts between Team entities and TeamViewModel. Reading flattens the manager to an id and a
 * display name. Writing copies the name and resolves the manager through the user repository by
 * that id.
 */
using TelvoTec.DocumentManagement.Core.Models;
using TelvoTec.DocumentManagement.Core.Models.Repositories;
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Helpers.Mappers.Impl
{
	public class TeamMapper : ITeamMapper
	{
		#region Fields

		private readonly IUserRepository _userRepository;

		#endregion

		#region Constructor

		public TeamMapper(IUserRepository userRepository)
		{
			_userRepository = userRepository;
		}

		#endregion

		#region Implementation of IMapper<TeamViewModel,Team>

		public TeamViewModel MapToViewModel(Team model)
		{
			var viewModel = new TeamViewModel();

			// A null team gives an empty view model, not null.
			if (model != null)
			{
				viewModel.Id = model.ID;
				viewModel.Name = model.Name;
				if (model.Manager != null)
				{
					viewModel.ManagerId = model.Manager.ID;
					viewModel.ManagerName = model.Manager.Fullname;
				}
				else
				{
					// Without a manager the name is set to an empty string rather than null.
					viewModel.ManagerId = null;
					viewModel.ManagerName = string.Empty;
				}
			}

			return viewModel;
		}

		public void MapToModel(TeamViewModel viewModel, Team model)
		{
			model.Name = viewModel.Name;
			// ManagerId must have a value here, because .Value throws InvalidOperationException on
			// null, so it has to be validated first.
			model.Manager = _userRepository.GetByID(viewModel.ManagerId.Value);
		}

		#endregion
	}
}

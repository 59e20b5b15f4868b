/*
 * Copies workshop data between the Workshop entity and WorkshopViewModel, using the user and team
 * repositories to turn selected ids back into entities.
 */
using TelvoTec.DocumentManagement.Core.Models;
using TelvoTec.DocumentManagement.Core.Models.Repositories;
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Helpers.Mappers.Impl
{
    public class WorkshopMapper : IWorkshopMapper
    {
        private IUserRepository _userRepository;
        private ITeamRepository _teamRepository;

        public WorkshopMapper(IUserRepository userRepository, ITeamRepository teamRepository)
        {
            _userRepository = userRepository;
            _teamRepository = teamRepository;
        }

        public WorkshopViewModel MapToViewModel(Workshop model)
        {
            WorkshopViewModel viewModel = new WorkshopViewModel();
            // A null model gives an empty view model, which the create forms use as their starting
            // state; the manager and team fields stay unset when the entity has neither.
            if (model != null)
            {
                viewModel.Name = model.Name;
                if (model.Manager != null)
                {
                    viewModel.ManagerId = model.Manager.ID;
                    viewModel.ManagerName = model.Manager.Fullname;
                }
                if (model.Team != null)
                {
                    viewModel.TeamName = model.Team.Name;
                    viewModel.TeamId = model.Team.ID;
                }
            }
            return viewModel;
        }

        public void MapToModel(WorkshopViewModel viewModel, Workshop model)
        {
            model.Name = viewModel.Name;
            // ManagerId and TeamId are read with .Value, so both must already be set; a nullable
            // without a value throws InvalidOperationException.
            model.Manager = _userRepository.GetByID(viewModel.ManagerId.Value);
            model.Team = _teamRepository.GetByID(viewModel.TeamId.Value);
        }
    }
}

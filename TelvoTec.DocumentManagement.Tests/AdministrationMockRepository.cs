namespace TelvoTec.DocumentManagement.Tests
{
    using Moq;
    using TelvoTec.DocumentManagement.Core.Models;
    using TelvoTec.DocumentManagement.Core.Models.Repositories;
    using TelvoTec.DocumentManagement.Core.Services;
    using TelvoTec.DocumentManagement.Helpers.Mappers;
    using TelvoTec.DocumentManagement.Helpers.Validators;
    using TelvoTec.DocumentManagement.Models;

    /// <summary>
    /// Builds Moq doubles for the administration controller's dependencies; every member creates a
    /// fresh mock, so no state is shared between calls or tests.
    /// </summary>
    public class AdministrationMockRepository
    {
        /// <summary>
        /// Each read of these properties returns a new mock instance, so two reads are never the
        /// same object.
        /// </summary>
        public User UserModel
        {
            get
            {
                var repository = new Mock<User>();
                return repository.Object;
            }
        }

        public UserViewModel UserViewModel
        {
            get
            {
                var repository = new Mock<UserViewModel>();
                return repository.Object;
            }
        }

        public TeamViewModel TeamViewModel
        {
            get
            {
                var repository = new Mock<TeamViewModel>();
                return repository.Object;
            }
        }

        public WorkshopViewModel WorkshopViewModel
        {
            get
            {
                var repository = new Mock<WorkshopViewModel>();
                return repository.Object;
            }
        }
  
        /// <summary>
        /// Loose mock with no setups: calls return default values (null, false, zero) and saves do
        /// nothing.
        /// </summary>
        public IUserRepository GetUserRepository()
        {
            var repository = new Mock<IUserRepository>();
            return repository.Object;                
        }

        public IWorkshopRepository GetWorkshopRepository()
        {
            var repository = new Mock<IWorkshopRepository>();
            return repository.Object;
        }

        public ITeamRepository GetTeamRepository()
        {
            var repository = new Mock<ITeamRepository>();
            return repository.Object;
        }

        public ICryptographerService GetCryptographerService()
        {
            var repository = new Mock<ICryptographerService>();
            return repository.Object;
        }

        public IUserMapper GetUserMapper()
        {
            var repository = new Mock<IUserMapper>();
            // Any User, including null, maps to a fresh mocked view model rather than one built
            // from the input.
            repository.Setup(m => m.MapToViewModel(It.IsAny<User>())).Returns(UserViewModel);
            return repository.Object;
        }

        public ITeamMapper GetTeamMapper()
        {
            var repository = new Mock<ITeamMapper>();
            repository.Setup(m => m.MapToViewModel(It.IsAny<Team>())).Returns(TeamViewModel);
            return repository.Object;
        }

        /// <summary>
        /// The validator's insert check returns the given flag, which is how tests choose the valid
        /// or invalid path.
        /// </summary>
        public IUserValidator GetUserValidator(bool isValid)
        {
            var repository = new Mock<IUserValidator>();
            repository.Setup(v => v.IsInsertValid()).Returns(isValid);
            return repository.Object;
        }

        public ITeamValidator GetTeamValidator(bool isValid)
        {
            var repository = new Mock<ITeamValidator>();
            repository.Setup(v => v.IsInsertValid()).Returns(isValid);
            return repository.Object;
        }

        public IWorkshopValidator GetWorkshopValidator(bool isValid)
        {
            var repository = new Mock<IWorkshopValidator>();
            repository.Setup(v => v.IsInsertValid()).Returns(isValid);
            return repository.Object;
        }

        /// <summary>
        /// Same pattern as the other mappers: any Workshop maps to a new mocked view model.
        /// </summary>
        public IWorkshopMapper GetWokshopMapper()
        {
            var repository = new Mock<IWorkshopMapper>();
            repository.Setup(m => m.MapToViewModel(It.IsAny<Workshop>())).Returns(WorkshopViewModel);
            return repository.Object;
        }
    }
}

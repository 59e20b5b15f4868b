/*
 * Builds Moq test doubles for the administration controller's dependencies, and each call creates
 * a new, independent mock. Repositories and the cryptographer service get no setups, so as loose
 * mocks their members return default values. Mappers are set up to return a mocked view model for
 * any input. Validators answer IsInsertValid with the flag the caller passes in, which lets a test
 * steer the controller down either branch.
 */
namespace TelvoTec.DocumentManagement.Tests
{
    using Moq;
    using TelvoTec.DocumentManagement.Core.Models;
    using TelvoTec.DocumentManagement.Core.Models.Repositories;
    using TelvoTec.DocumentManagement.Core.Services;
    using TelvoTec.DocumentManagement.Helpers.Mappers;
    using TelvoTec.DocumentManagement.Helpers.Validators;
    using TelvoTec.DocumentManagement.Models;

    public class AdministrationMockRepository
    {
        /// <summary>
        /// Every read of these view-model properties builds a new mock, so two reads never give the
        /// same instance.
        /// </summary>
        public User UserModel
        {
            get
            {
                var mock = new Mock<User>();
                return mock.Object;
            }
        }

        public UserViewModel UserViewModel
        {
            get
            {
                var mock = new Mock<UserViewModel>();
                return mock.Object;
            }
        }

        public TeamViewModel TeamViewModel
        {
            get
            {
                var mock = new Mock<TeamViewModel>();
                return mock.Object;
            }
        }

        public WorkshopViewModel WorkshopViewModel
        {
            get
            {
                var mock = new Mock<WorkshopViewModel>();
                return mock.Object;
            }
        }
  
        public IUserRepository GetUserRepository()
        {
            var mock = new Mock<IUserRepository>();
            return mock.Object;                
        }

        public IWorkshopRepository GetWorkshopRepository()
        {
            var mock = new Mock<IWorkshopRepository>();
            return mock.Object;
        }

        public ITeamRepository GetTeamRepository()
        {
            var mock = new Mock<ITeamRepository>();
            return mock.Object;
        }

        public ICryptographerService GetCryptographerService()
        {
            var mock = new Mock<ICryptographerService>();
            return mock.Object;
        }

        public IUserMapper GetUserMapper()
        {
            var mock = new Mock<IUserMapper>();
            // Returns(UserViewModel) reads the property once, here, so the mapper hands back that
            // one instance on every call, not the one a test gets by reading UserViewModel later.
            mock.Setup(m => m.MapToViewModel(It.IsAny<User>())).Returns(UserViewModel);
            return mock.Object;
        }

        public ITeamMapper GetTeamMapper()
        {
            var mock = new Mock<ITeamMapper>();
            mock.Setup(m => m.MapToViewModel(It.IsAny<Team>())).Returns(TeamViewModel);
            return mock.Object;
        }

        public IUserValidator GetUserValidator(bool isValid)
        {
            var mock = new Mock<IUserValidator>();
            // Only IsInsertValid is set up; any other bool member of the validator returns its
            // default, false.
            mock.Setup(v => v.IsInsertValid()).Returns(isValid);
            return mock.Object;
        }

        public ITeamValidator GetTeamValidator(bool isValid)
        {
            var mock = new Mock<ITeamValidator>();
            mock.Setup(v => v.IsInsertValid()).Returns(isValid);
            return mock.Object;
        }

        public IWorkshopValidator GetWorkshopValidator(bool isValid)
        {
            var mock = new Mock<IWorkshopValidator>();
            mock.Setup(v => v.IsInsertValid()).Returns(isValid);
            return mock.Object;
        }

        public IWorkshopMapper GetWorkshopMapper()
        {
            var mock = new Mock<IWorkshopMapper>();
            // It.IsAny also matches null, so even a null Workshop maps to the mocked view model.
            mock.Setup(m => m.MapToViewModel(It.IsAny<Workshop>())).Returns(WorkshopViewModel);
            return mock.Object;
        }
    }
}

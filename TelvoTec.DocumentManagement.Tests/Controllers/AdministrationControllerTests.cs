/*
 * Tests the create-user actions of AdministrationController with NUnit, using only the mocks from
 * AdministrationMockRepository. SetUpFixture runs before every test: it builds a new mock source,
 * fills the ten dependency fields and then constructs the controller from them. That order matters
 * because the constructor captures the fields' current values. By default all three validators
 * report valid, and a test that needs another outcome swaps one field and rebuilds the controller
 * itself.
 */
namespace TelvoTec.DocumentManagement.Tests.Controllers
{
    using System.Web.Mvc;
    using TelvoTec.DocumentManagement.Controllers;
    using TelvoTec.DocumentManagement.Core.Models.Repositories;
    using TelvoTec.DocumentManagement.Core.Services;
    using TelvoTec.DocumentManagement.Helpers.Mappers;
    using TelvoTec.DocumentManagement.Helpers.Validators;
    using NUnit.Framework;

    [TestFixture]
    public class AdministrationControllerTests
    {
        private ICryptographerService _cryptographerService;
        private IUserMapper _userMapper;
        private IUserValidator _userValidator;
        private ITeamValidator _teamValidator;
        private IUserRepository _userRepository;
        private IWorkshopRepository _workshopRepository;
        private ITeamRepository _teamRepository;
        private ITeamMapper _teamMapper;
        private IWorkshopMapper _workshopMapper;
        private IWorkshopValidator _workshopValidator;

        AdministrationController _adminController;
        AdministrationMockRepository _administrationMockRepository;

        /// <summary>
        /// [SetUp] makes NUnit rerun this before each test, so a test that swaps a dependency
        /// cannot leak it into the next one.
        /// </summary>
        [SetUp]
        public void SetUpFixture()
        {
            _administrationMockRepository = new AdministrationMockRepository();
            SetUpDependencies();
            InstantiateController();
        }

        private void InstantiateController()
        {
            // Reads the fields at call time, so a field changed after this call has no effect
            // until this method runs again.
            _adminController = new AdministrationController(_userRepository, _workshopRepository, _teamRepository, _userMapper,
                                                      _workshopMapper, _teamMapper, _userValidator, _cryptographerService,
                                                      _teamValidator, _workshopValidator);   
        }

        private void SetUpDependencies()
        {
            _userRepository = _administrationMockRepository.GetUserRepository();
            _workshopRepository = _administrationMockRepository.GetWorkshopRepository();
            _teamRepository = _administrationMockRepository.GetTeamRepository();
            _cryptographerService = _administrationMockRepository.GetCryptographerService();
            _userMapper = _administrationMockRepository.GetUserMapper();
            _userValidator = _administrationMockRepository.GetUserValidator(true);
            _workshopMapper = _administrationMockRepository.GetWorkshopMapper();
            _teamMapper = _administrationMockRepository.GetTeamMapper();
            _teamValidator = _administrationMockRepository.GetTeamValidator(true);
            _workshopValidator = _administrationMockRepository.GetWorkshopValidator(true);
        }

        [Test]
        public void CreateUserGetShouldDisplayForm()
        {
            ActionResult result = _adminController.CreateUser();
            Assert.IsNotNull(result);
            Assert.IsInstanceOf<ViewResult>(result);
        }

        [Test]
        public void CreateUserPostShouldRedisplayViewIfUserInvalid()
        {
            // Replacing the field alone is not enough, because the controller from SetUp still
            // holds the valid validator, so the controller is rebuilt with the validator that
            // returns false.
            _userValidator = _administrationMockRepository.GetUserValidator(false);
            InstantiateController();
            ActionResult result = _adminController.CreateUser(_administrationMockRepository.UserViewModel);
            Assert.IsInstanceOf<ViewResult>(result);
        }

        [Test]
        public void CreateUserPostShouldRedirectToIndexIfUserValid()
        {
            // Relies on the SetUp validator returning true, and expects a redirect rather than the
            // form view.
            ActionResult result = _adminController.CreateUser(_administrationMockRepository.UserViewModel);
            Assert.IsInstanceOf<RedirectToRouteResult>(result);
        }
    }
}

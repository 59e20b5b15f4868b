/*
 * Handles the administration pages for creating users, workshops and teams. Each entity follows
 * the same GET/POST pair: the GET action asks its mapper for an empty view model and fills the
 * lookup lists the form offers for selection. The POST action hands the posted view model to the
 * matching validator. On success it maps the view model onto a new domain object, saves it through
 * its repository and redirects to Index. On failure the validator's errors go into ModelState, and
 * the lookup lists are reloaded before the form is shown again.
 */
using System.Web.Mvc;
using TelvoTec.DocumentManagement.Core.Models;
using TelvoTec.DocumentManagement.Core.Models.Repositories;
using TelvoTec.DocumentManagement.Core.Services;
using TelvoTec.DocumentManagement.Core.Services.Impl;
using TelvoTec.DocumentManagement.Helpers;
using TelvoTec.DocumentManagement.Helpers.Mappers;
using TelvoTec.DocumentManagement.Helpers.Mappers.Impl;
using TelvoTec.DocumentManagement.Helpers.Validators;
using TelvoTec.DocumentManagement.Helpers.Validators.Impl;
using TelvoTec.DocumentManagement.Infrastructure.DataAccess;
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Controllers
{
    public class AdministrationController : Controller
    {
        private readonly ICryptographerService _cryptoService;
        private readonly IUserRepository _userRepository;
        private readonly IWorkshopRepository _workshopRepository;
        private readonly IUserMapper _userMapper;
        private readonly IUserValidator _userValidator;
        private readonly ITeamRepository _teamRepository;
        private readonly ITeamMapper _teamMapper;
        private readonly ITeamValidator _teamValidator;
        private readonly IWorkshopMapper _workshopMapper;
        private IWorkshopValidator _workshopValidator;

        /// <summary>
        /// Takes every collaborator from the caller, so tests or a container can supply them;
        /// nothing is created here.
        /// </summary>
        public AdministrationController(IUserRepository userRepository, IWorkshopRepository workshopRepository, ITeamRepository teamRepository,
            IUserMapper userMapper, IWorkshopMapper workshopMapper, ITeamMapper teamMapper, IUserValidator userValidator, ICryptographerService cryptoService, ITeamValidator teamValidator,
            IWorkshopValidator workshopValidator)
        {
            _cryptoService = cryptoService;
            _workshopValidator = workshopValidator;
            _workshopMapper = workshopMapper;
            _teamValidator = teamValidator;
            _teamRepository = teamRepository;
            _userRepository = userRepository;
            _userValidator = userValidator;
            _workshopRepository = workshopRepository;
            _userMapper = userMapper;
            _teamMapper = teamMapper;
        }

        /// <summary>
        /// Builds concrete implementations itself, and the order matters: the mappers and
        /// validators receive repositories and the crypto service assigned on earlier lines, and
        /// would get null if those lines moved below them.
        /// </summary>
        public AdministrationController()
        {
            _userRepository = new UserRepository();
            _cryptoService = new CryptographerService();
            _workshopRepository = new WorkshopRepository();
            _userMapper = new UserMapper(_workshopRepository,_cryptoService);
            _userValidator = new UserValidator(_userRepository);
            _teamRepository = new TeamRepository();
            _teamMapper = new TeamMapper(_userRepository);
            _teamValidator = new TeamValidator(_teamRepository);
            _workshopMapper = new WorkshopMapper(_userRepository,_teamRepository);
            _workshopValidator = new WorkshopValidator(_workshopRepository);
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult CreateUser()
        {
            // Passing null yields a blank view model; the workshop list is set afterwards so the
            // form has workshops to choose from.
            UserViewModel viewModel = _userMapper.MapToViewModel(null);
            viewModel.Workshops = _workshopRepository.GetAll();

            return View(viewModel);
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult CreateUser(UserViewModel userViewModel)
        {
            // Setting ViewModel starts the validator's error list afresh, so it must happen before
            // IsInsertValid is called.
            _userValidator.ViewModel = userViewModel;
            if (_userValidator.IsInsertValid())
            {
                // The mapper fills this new User from the view model, and only then does the
                // repository save it.
                User user = new User();
                _userMapper.MapToModel(userViewModel, user);
                _userRepository.Save(user);

                return RedirectToAction("Index");
            }
            else
            {
                // The validator's errors are added to ModelState so the redisplayed form can show
                // them.
                ModelState.AddModelErrors(_userValidator.GetInsertValidationErrors());
                // The workshop list is filled from the repository rather than from the form, so it
                // is loaded again before the view is returned.
                userViewModel.Workshops = _workshopRepository.GetAll();
                return View(userViewModel);
            }

        }

        public ActionResult CreateWorkshop()
        {
            WorkshopViewModel viewModel = _workshopMapper.MapToViewModel(null);
            // Only managers the repository reports as available are offered, alongside every team.
            viewModel.Managers = _userRepository.GetAvailableWorkshopManagers();
            viewModel.Teams = _teamRepository.GetAll();
            return View(viewModel);
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult CreateWorkshop(WorkshopViewModel viewModel)
        {
            _workshopValidator.ViewModel = viewModel;
            if (_workshopValidator.IsInsertValid())
            {
                Workshop workshop = new Workshop();
                // The mapper turns the chosen manager and team ids into entities through the user
                // and team repositories before saving.
                _workshopMapper.MapToModel(viewModel, workshop);
                _workshopRepository.Save(workshop);
                return RedirectToAction("Index");
            }
            else
            {
                // The manager and team lists are reloaded, just as the GET action loads them, so
                // the form can be shown again.
                ModelState.AddModelErrors(_workshopValidator.GetInsertValidationErrors());
                viewModel.Managers = _userRepository.GetAvailableWorkshopManagers();
                viewModel.Teams = _teamRepository.GetAll();
                return View(viewModel);
            }
        }

        public ActionResult CreateTeam()
        {
            TeamViewModel viewModel = _teamMapper.MapToViewModel(null);
            // Team managers come from a separate availability query from the one used for
            // workshops.
            viewModel.Managers = _userRepository.GetAvailableTeamManagers();
            return View(viewModel);
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult CreateTeam(TeamViewModel viewModel)
        {
            // As with users, setting ViewModel first gives the validator a fresh error list.
            _teamValidator.ViewModel = viewModel;
            if (_teamValidator.IsInsertValid())
            {
                Team team = new Team();
                _teamMapper.MapToModel(viewModel, team);
                _teamRepository.Save(team);
                return RedirectToAction("Index");
            }
            else
            {
                // Only the manager list needs reloading here, as the team form has no other lookup
                // list.
                ModelState.AddModelErrors(_teamValidator.GetInsertValidationErrors());
                viewModel.Managers = _userRepository.GetAvailableTeamManagers();
                return View(viewModel);
            }
        }
    }
}

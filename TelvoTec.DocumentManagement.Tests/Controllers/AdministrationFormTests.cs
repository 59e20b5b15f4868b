/*
 * Posts the team, workshop and user forms through AdministrationController and checks what is
 * stored and which message lands on which field. Each test starts from an emptied database.
 * NewRequest flushes and clears the shared session before it builds a controller, so each action
 * reads from MariaDB rather than from entities an earlier call left in memory. A valid post is
 * expected to redirect. A failed one returns the form view, with its errors in ModelState under
 * the view model's property names.
 */
namespace TelvoTec.DocumentManagement.Tests.Controllers
{
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web.Mvc;
    using NUnit.Framework;
    using TelvoTec.DocumentManagement.Controllers;
    using TelvoTec.DocumentManagement.Core.Models;
    using TelvoTec.DocumentManagement.Core.Services.Impl;
    using TelvoTec.DocumentManagement.Infrastructure.DataAccess;
    using TelvoTec.DocumentManagement.Models;

    /// <summary>
    /// The administration forms through the controller as the site builds it: real validators,
    /// mappers and repositories on MariaDB. Each request gets a new controller, after the session
    /// has been flushed and cleared as a new request would find it.
    /// </summary>
    [TestFixture]
    public class AdministrationFormTests
    {
        [SetUp]
        public void EmptyDatabase()
        {
            TestDatabase.Empty();
        }

        private static AdministrationController NewRequest()
        {
            TestDatabase.Reload();
            return new AdministrationController();
        }

        /// <summary>
        /// Single throws when the field has no message or more than one, so each check also proves
        /// that the field got exactly one. A field with no entry gives null from the ModelState
        /// indexer and fails with a NullReferenceException.
        /// </summary>
        private static string ErrorOf(Controller controller, string field)
        {
            return controller.ModelState[field].Errors.Single().ErrorMessage;
        }

        [Test]
        public void CreateTeamSavesTheTeamAndNoLongerOffersItsManager()
        {
            User manager = TestDatabase.AddUser("tmanager", UserLevels.TeamManager);
            var form = (TeamViewModel)((ViewResult)NewRequest().CreateTeam()).Model;
            // The GET form lists managers by ID as text. With one free team manager stored, the
            // list is exactly that user's ID.
            Assert.AreEqual(new[] { manager.ID.ToString() }, form.ManagerList.Select(i => i.Value).ToArray());

            ActionResult result = NewRequest().CreateTeam(new TeamViewModel { Name = "Team A", ManagerId = manager.ID });

            Assert.AreEqual("Index", ((RedirectToRouteResult)result).RouteValues["action"]);
            // Single also proves that the post stored exactly one team.
            Team team = new TeamRepository().GetAll().Single();
            Assert.AreEqual("Team A", team.Name);
            Assert.AreEqual(manager.ID, team.Manager.ID);
            // Once saved, the manager heads a team, so the next GET form offers no manager at all.
            form = (TeamViewModel)((ViewResult)NewRequest().CreateTeam()).Model;
            Assert.IsEmpty(form.ManagerList);
        }

        [Test]
        public void CreateTeamShowsEachErrorBesideItsField()
        {
            // This team is stored first so that the second post below clashes with it by name.
            new TeamRepository().Save(new Team { Name = "Team A" });

            AdministrationController controller = NewRequest();
            // An empty model fails two checks at once and returns the form view instead of a
            // redirect.
            Assert.IsInstanceOf<ViewResult>(controller.CreateTeam(new TeamViewModel()));
            Assert.AreEqual("Name must not be empty.", ErrorOf(controller, "Name"));
            Assert.AreEqual("You have to select a manager.", ErrorOf(controller, "ManagerId"));

            controller = NewRequest();
            // 'TEAM a' differs from 'Team A' only in its capitals and still counts as taken.
            controller.CreateTeam(new TeamViewModel { Name = "TEAM a" });
            Assert.AreEqual("Name already exists. Chose another one.", ErrorOf(controller, "Name"));
            // Neither failed post stored a team: only the one saved at the start remains.
            Assert.AreEqual(1, new TeamRepository().GetAll().Length);
        }

        [Test]
        public void CreateWorkshopSavesTheWorkshopAndNoLongerOffersItsManager()
        {
            User manager = TestDatabase.AddUser("wmanager", UserLevels.WorkshopManager);
            var team = new Team { Name = "Team A" };
            new TeamRepository().Save(team);
            var form = (WorkshopViewModel)((ViewResult)NewRequest().CreateWorkshop()).Model;
            Assert.AreEqual(new[] { manager.ID.ToString() }, form.ManagerList.Select(i => i.Value).ToArray());
            // The workshop form offers two lists: free workshop managers and teams, each by ID.
            Assert.AreEqual(new[] { team.ID.ToString() }, form.TeamList.Select(i => i.Value).ToArray());

            ActionResult result = NewRequest().CreateWorkshop(new WorkshopViewModel { Name = "Workshop A", ManagerId = manager.ID, TeamId = team.ID });

            Assert.IsInstanceOf<RedirectToRouteResult>(result);
            Workshop workshop = new WorkshopRepository().GetAll().Single();
            Assert.AreEqual(manager.ID, workshop.Manager.ID);
            Assert.AreEqual(team.ID, workshop.Team.ID);
            // The manager now heads a workshop, so the manager list is empty.
            form = (WorkshopViewModel)((ViewResult)NewRequest().CreateWorkshop()).Model;
            Assert.IsEmpty(form.ManagerList);
        }

        [Test]
        public void CreateWorkshopShowsEachErrorBesideItsField()
        {
            new WorkshopRepository().Save(new Workshop { Name = "Workshop A" });

            AdministrationController controller = NewRequest();
            Assert.IsInstanceOf<ViewResult>(controller.CreateWorkshop(new WorkshopViewModel()));
            Assert.AreEqual("Name must not be empty.", ErrorOf(controller, "Name"));
            Assert.AreEqual("You have to select a manager.", ErrorOf(controller, "ManagerId"));
            // Unlike a team, a workshop must also name a team.
            Assert.AreEqual("You have to select a team.", ErrorOf(controller, "TeamId"));

            controller = NewRequest();
            controller.CreateWorkshop(new WorkshopViewModel { Name = "workshop A" });
            Assert.AreEqual("Name already exists. Chose another one.", ErrorOf(controller, "Name"));
        }

        [Test]
        public void CreateUserSavesTheUserWithCapitalisedNamesAndAHashedPassword()
        {
            var workshop = new Workshop { Name = "Workshop A" };
            new WorkshopRepository().Save(workshop);
            var form = (UserViewModel)((ViewResult)NewRequest().CreateUser()).Model;
            Assert.AreEqual(new[] { workshop.ID.ToString() }, form.WorkshopList.Select(i => i.Value).ToArray());

            ActionResult result = NewRequest().CreateUser(new UserViewModel
            {
                Username = "JDoe", Firstname = "jANE", Lastname = "doE", Email = "JDoe@Mail.example",
                Password = "secret1", PasswordConfirm = "secret1", UserLevel = (int)UserLevels.WorkshopMember, WorkshopID = workshop.ID
            });

            Assert.IsInstanceOf<RedirectToRouteResult>(result);
            // Without this, the read below could return entities still held by the session instead
            // of the stored values.
            TestDatabase.Reload();
            User user = new UserRepository().GetAll().Single();
            // User names and e-mails are stored in lower case. Names get a capital first letter
            // with the rest lower: 'jANE' becomes 'Jane' and 'doE' becomes 'Doe'.
            Assert.AreEqual(new[] { "jdoe", "Jane", "Doe", "jdoe@mail.example" }, new[] { user.Username, user.Firstname, user.Lastname, user.Email });
            Assert.AreEqual(workshop.ID, user.Workshop.ID);
            Assert.IsNotEmpty(user.PasswordSalt);
            // CryptographerService reproduces the stored hash from the password and the stored
            // salt, so the salt is all that a later password check needs.
            Assert.AreEqual(new CryptographerService().GetPasswordHash("secret1", user.PasswordSalt), user.PasswordHash);
            // The hash is slow to compute: no single SHA-512 of the password, pepper and salt.
            using (SHA512 sha512 = SHA512.Create())
                Assert.AreNotEqual(Convert.ToBase64String(sha512.ComputeHash(Encoding.UTF8.GetBytes("secret1hash-pepper.example" + user.PasswordSalt))), user.PasswordHash);
        }

        [Test]
        public void CreateUserShowsEachErrorBesideItsField()
        {
            TestDatabase.AddUser("jdoe", UserLevels.WorkshopMember);

            AdministrationController controller = NewRequest();
            // Four faults in one post. 'JDOE' clashes despite its capitals. 'jane@mail' has no
            // dotted part after the '@'. 'short' has only five characters. A workshop manager may
            // not be given a workshop.
            Assert.IsInstanceOf<ViewResult>(controller.CreateUser(new UserViewModel
            {
                Username = "JDOE", Email = "jane@mail", Password = "short", PasswordConfirm = "short", UserLevel = (int)UserLevels.WorkshopManager, WorkshopID = 1
            }));
            Assert.AreEqual("Username already exists", ErrorOf(controller, "Username"));
            Assert.AreEqual("Email is not valid", ErrorOf(controller, "Email"));
            Assert.AreEqual("Password must be at least 6 characters long", ErrorOf(controller, "Password"));
            Assert.AreEqual("User with this Role cannot belong to a Workshop", ErrorOf(controller, "WorkshopID"));

            controller = NewRequest();
            // Four more faults. A space is not allowed in a user name. The e-mail clashes with
            // jdoe's despite its capitals. The confirmation differs. A workshop member needs a
            // workshop.
            controller.CreateUser(new UserViewModel
            {
                Username = "jane doe", Email = "JDOE@mail.example", Password = "secret1", PasswordConfirm = "secret2", UserLevel = (int)UserLevels.WorkshopMember
            });
            Assert.AreEqual("Username contains illegal characters. Use only letters, number , '_' or '.'", ErrorOf(controller, "Username"));
            Assert.AreEqual("Email already exists", ErrorOf(controller, "Email"));
            Assert.AreEqual("Password must be confirmed", ErrorOf(controller, "PasswordConfirm"));
            Assert.AreEqual("User must belong to a Workshop", ErrorOf(controller, "WorkshopID"));
            // No failed post stored a user: only the one from the start remains.
            Assert.AreEqual(1, new UserRepository().GetAll().Length);
        }
    }
}

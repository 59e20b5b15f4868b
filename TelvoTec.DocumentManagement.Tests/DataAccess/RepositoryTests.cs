/*
 * Checks the repository queries that the administration forms rest on, with the database emptied
 * before each test. The uniqueness checks take the ID of the record being edited and a candidate
 * value. A record's own ID lets it keep its value, while 0 compares the value against every stored
 * record. The manager queries must return only users of the matching level who are not yet set as
 * manager of a team or workshop.
 */
namespace TelvoTec.DocumentManagement.Tests.DataAccess
{
    using System.Linq;
    using NUnit.Framework;
    using TelvoTec.DocumentManagement.Core.Models;
    using TelvoTec.DocumentManagement.Infrastructure.DataAccess;

    /// <summary>
    /// The repository rules that the administration forms rest on, against MariaDB.
    /// </summary>
    [TestFixture]
    public class RepositoryTests
    {
        [SetUp]
        public void EmptyDatabase()
        {
            TestDatabase.Empty();
        }

        [Test]
        public void UserNameAndEmailClashWhateverTheirCapitalsExceptWithTheUserItself()
        {
            User user = TestDatabase.AddUser("jdoe", UserLevels.WorkshopMember);
            var repository = new UserRepository();

            // With 0 as the ID, 'JDoe' clashes with the stored 'jdoe' despite the different
            // capitals.
            Assert.IsFalse(repository.IsUniqueUserName(0, "JDoe"));
            // Passing the user's own ID leaves that user out, so the user can be saved again with
            // its name unchanged.
            Assert.IsTrue(repository.IsUniqueUserName(user.ID, "jdoe"));
            Assert.IsTrue(repository.IsUniqueUserName(0, "jdoe2"));
            Assert.IsFalse(repository.IsUniqueEmail(0, "JDOE@mail.example"));
            Assert.IsTrue(repository.IsUniqueEmail(user.ID, "jdoe@mail.example"));
            Assert.IsTrue(repository.IsUniqueEmail(0, "jane@mail.example"));
        }

        [Test]
        public void TeamAndWorkshopNamesClashWhateverTheirCapitalsExceptWithTheRecordItself()
        {
            var team = new Team { Name = "Team A" };
            var teamRepository = new TeamRepository();
            teamRepository.Save(team);
            var workshop = new Workshop { Name = "Workshop A", Team = team };
            var workshopRepository = new WorkshopRepository();
            workshopRepository.Save(workshop);

            Assert.IsFalse(teamRepository.IsUniqueName(0, "TEAM a"));
            Assert.IsTrue(teamRepository.IsUniqueName(team.ID, "Team A"));
            Assert.IsTrue(teamRepository.IsUniqueName(0, "Team B"));
            Assert.IsFalse(workshopRepository.IsUniqueName(0, "workshop A"));
            Assert.IsTrue(workshopRepository.IsUniqueName(workshop.ID, "Workshop A"));
            Assert.IsTrue(workshopRepository.IsUniqueName(0, "Workshop B"));
        }

        [Test]
        public void AvailableManagersAreTheUsersOfTheirLevelWhoManageNothingYet()
        {
            User member = TestDatabase.AddUser("member", UserLevels.WorkshopMember);
            User busyWorkshopManager = TestDatabase.AddUser("busyws", UserLevels.WorkshopManager);
            User freeWorkshopManager = TestDatabase.AddUser("freews", UserLevels.WorkshopManager);
            User busyTeamManager = TestDatabase.AddUser("busyteam", UserLevels.TeamManager);
            User freeTeamManager = TestDatabase.AddUser("freeteam", UserLevels.TeamManager);
            var team = new Team { Name = "Team A", Manager = busyTeamManager };
            new TeamRepository().Save(team);
            new WorkshopRepository().Save(new Workshop { Name = "Workshop A", Manager = busyWorkshopManager, Team = team });
            // The flush and clear make the queries below read the manager links as stored.
            TestDatabase.Reload();
            var repository = new UserRepository();

            // The level is passed as an int. Only 'member' has the WorkshopMember level, so no
            // manager is returned.
            CollectionAssert.AreEqual(new[] { member.ID }, repository.GetByUserLevel((int)UserLevels.WorkshopMember).Select(u => u.ID));
            // 'busyws' heads Workshop A and 'busyteam' heads Team A. Each list therefore keeps
            // only the free manager of its own level, and neither list holds managers of the other
            // level.
            CollectionAssert.AreEqual(new[] { freeWorkshopManager.ID }, repository.GetAvailableWorkshopManagers().Select(u => u.ID));
            CollectionAssert.AreEqual(new[] { freeTeamManager.ID }, repository.GetAvailableTeamManagers().Select(u => u.ID));
        }
    }
}

/*
 * Provides an in-memory IUserRepository over a fixed array of one user with ID 1, for tests that
 * need lookups and uniqueness checks without storage. Save and Delete do nothing, so writes never
 * change what later reads return.
 */
namespace TelvoTec.DocumentManagement.Tests.Stubs
{
    using System;
    using System.Linq;
    using TelvoTec.DocumentManagement.Core.Models;
    using TelvoTec.DocumentManagement.Core.Models.Repositories;

    public class FakeUserRepository: IUserRepository
    {
        private readonly User[] _fakeUsers;

        public User New()
        {
            return new User();
        }

        public User[] GetAll()
        {
            // Hands out the backing array itself, so a caller that replaces an element changes the
            // data every later call sees.
            return _fakeUsers;
        }

        public User GetByID(int id)
        {
            // Gives null when no user has the ID, e.g. GetByID(2).
            return _fakeUsers.FirstOrDefault(u => u.ID == id);
        }

        public void Save(User item)
        {
        }

        public void Delete(User item)
        {
        }

        public bool IsUniqueUserName(int id, string username)
        {
            // The comparison ignores case through ToLower, and the user with the given ID is
            // skipped so a record can keep its own name: (1, "JDOE") returns true and (2, "JDoe")
            // returns false. A null username throws from ToLower.
            var user = _fakeUsers.FirstOrDefault(u => u.Username.ToLower() == username.ToLower() && u.ID != id);

            return user == null;
        }

        public bool IsUniqueEmail(int id, string email)
        {
            var user = _fakeUsers.FirstOrDefault(u => u.Email.ToLower()==email.ToLower() && u.ID!=id);

            return user == null;
        }

        public User[] GetByUserLevel(int userLevel)
        {
            throw new NotImplementedException();
        }

        public User[] GetAvailableTeamManagers()
        {
            throw new NotImplementedException();
        }

        public User[] GetAvailableWorkshopManagers()
        {
            throw new NotImplementedException();
        }

        public FakeUserRepository()
        {
             _fakeUsers = new[]
                         {
                            new User()
                            {
                                Email = "test@mail.example",
                                Firstname = "Jane",
                                Lastname = "Doe",
                                ID =1,
                                PasswordHash = "abcdefgh",
                                PasswordSalt = "sare",
                                UserLevel = (int)UserLevels.WorkshopMember,
                                Username = "jdoe",
                                Workshop = null
                            }
                         };
        }
    }
}

/*
 * Extends the user repository with uniqueness checks for username and email, each taking an ID,
 * and with queries that return arrays of users by level or availability.
 */
namespace TelvoTec.DocumentManagement.Core.Models.Repositories
{
    public interface IUserRepository : IRepository<User>
    {
        bool IsUniqueUserName(int id, string username);

        bool IsUniqueEmail(int id, string email);

        User[] GetByUserLevel(int userLevel);

        User[] GetAvailableTeamManagers();

        User[] GetAvailableWorkshopManagers();
    }
}

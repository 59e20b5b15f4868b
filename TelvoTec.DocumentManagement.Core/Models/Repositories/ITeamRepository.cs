/*
 * Team repository that adds a name-uniqueness check taking an ID and a name.
 */
namespace TelvoTec.DocumentManagement.Core.Models.Repositories
{
    public interface ITeamRepository : IRepository<Team>
    {
        bool IsUniqueName(int id, string name);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using TelvoTec.DocumentManagement.Core.Models.Repositories;
using TelvoTec.DocumentManagement.Core.Models;
using NHibernate;
using NHibernate.Criterion;

namespace TelvoTec.DocumentManagement.Infrastructure.DataAccess
{
    /// <summary>
    /// Encapsulates all data access operations on <see cref="Team"/> objects.
    /// </summary>
    public class TeamRepository : NHibernateRepository, ITeamRepository
    {
        /// <summary>
        /// Gets all teams.
        /// </summary>
        /// <returns></returns>
        public Team[] GetAll()
        {
            IQuery query = Session.CreateQuery("from Team t order by t.Name asc");
            return query.List<Team>().ToArray();
        }

        /// <summary>
        /// Gets the team with the specified id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Team GetByID(int id)
        {
            return (Team)Session.CreateCriteria(typeof(Team))
                .Add(Restrictions.Eq("ID", id)).UniqueResult();
        }

        /// <summary>
        /// Saves or updates the specified team.
        /// </summary>
        /// <param name="item"></param>
        public void Save(Team item)
        {
            // Like the workshop repository, this uses Save rather than SaveOrUpdate, unlike the
            // user repository.
            Session.Save(item);
        }

        /// <summary>
        /// Deletes the specified team.
        /// </summary>
        /// <param name="item"></param>
        public void Delete(Team item)
        {
            Session.Delete(item);
        }

        /// <summary>
        /// Determines whether the specified team name is unique in the system. 
        /// </summary>
        /// <param name="id">
        /// The id of the team currently being edited.
        /// Send 0 to this parameter if you are editing a team that does not 
        /// yet exist in the database. (the team is new).
        /// </param>
        /// <param name="name">The team name to test for uniqueness.</param>
        /// <returns>True, if the team name is not used by another team.</returns>
        public bool IsUniqueName(int id, string name)
        {
            IQuery query = Session.CreateQuery(
                "select count(t) from Team t where t.Name=:name and ID<>:id");
            // Only the argument is lowered before comparison with the stored name.
            query.SetString("name", name.ToLower());
            query.SetInt32("id", id);

            object teamCount = query.UniqueResult();
            // A count of 0 means no other team, other than the one with this id, has the name.
            return ((long)teamCount == 0);
        }
    }
}

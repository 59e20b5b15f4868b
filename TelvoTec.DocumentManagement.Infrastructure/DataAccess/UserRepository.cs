using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using TelvoTec.DocumentManagement.Core.Models;
using TelvoTec.DocumentManagement.Core.Models.Repositories;

namespace TelvoTec.DocumentManagement.Infrastructure.DataAccess
{
    /// <summary>
    /// Encapsulates all data access operations for <see cref="User"/> objects.
    /// </summary>
    public class UserRepository : NHibernateRepository, IUserRepository
    {
        /// <summary>
        /// Gets all users.
        /// </summary>
        /// <returns></returns>
        public User[] GetAll()
        {
            IQuery query = Session.CreateQuery("from User u order by u.Lastname asc");
            return query.List<User>().ToArray();
        }

        /// <summary>
        /// Gets the user with the specified id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public User GetByID(int id)
        {
            return (User)Session.CreateCriteria(typeof(User)).Add(Restrictions.Eq("ID",id)).UniqueResult();
        }

        /// <summary>
        /// Saves or updates the specified user.
        /// </summary>
        /// <param name="item"></param>
        public void Save(User item)
        {
            Session.SaveOrUpdate(item);
        }

        /// <summary>
        /// Deletes the specified user.
        /// </summary>
        /// <param name="item"></param>
        public void Delete(User item)
        {
            Session.Delete(item);
        }

        /// <summary>
        /// Determines whether the specified user name is unique in the system. 
        /// </summary>
        /// <param name="id">
        /// The id of the user currently being edited.
        /// Send 0 to this parameter if you are editing a user that does not 
        /// yet exist in the database. (the user is new).
        /// </param>
        /// <param name="username">The username to test for uniqueness.</param>
        /// <returns>True, if the username is not used by another user.</returns>
        public bool IsUniqueUserName(int id, string username)
        {
            // Only the parameter is lowered; the stored Username is compared as it is, so this
            // finds a clash only if names are stored in lower case or the database compares
            // case-insensitively.
            IQuery query = Session.CreateQuery("select count(u) from User u where ID<>:id and Username=:username");
            // With id 0 every row passes the ID test, so a new user is checked against all
            // existing users.
            query.SetInt32("id", id);
            query.SetString("username", username.ToLower());

            // HQL count returns a long, so the cast must be to long and not int.
            long userCount = (long)query.UniqueResult();
            return userCount == 0;
        }

        /// <summary>
        /// Determines whether the specified email is unique in the system. 
        /// </summary>
        /// <param name="id">
        /// The id of the user currently being edited.
        /// Send 0 to this parameter if you are editing a user that does not 
        /// yet exist in the database. (the user is new).
        /// </param>
        /// <param name="email">The email to test for uniqueness.</param>
        /// <returns>True, if the email is not used by another user.</returns>
        public bool IsUniqueEmail(int id, string email)
        {
            // As with user names, only the parameter is lowered; stored e-mails are not.
            IQuery query = Session.CreateQuery("select count(u) from User u where ID<>:id and Email=:email");
            query.SetInt32("id", id);
            query.SetString("email", email.ToLower());

            long userCount = (long)query.UniqueResult();
            return userCount == 0;
        }

        /// <summary>
        /// Gets all users with the specified user level. 
        /// </summary>
        /// <param name="userLevel">The user level to filter by.</param>
        /// <returns></returns>
        public User[] GetByUserLevel(int userLevel)
        {
            IQuery query = Session.CreateQuery("from User u where u.UserLevel=:level order by u.Lastname asc");
            query.SetInt32("level", userLevel);

            return query.List<User>().ToArray();
        }

        /// <summary>
        /// Gets all users with workshop manager privilages that are not
        /// assigned to a workshop.
        /// </summary>
        /// <returns></returns>
        public User[] GetAvailableWorkshopManagers()
        {
            return (from u in GetByUserLevel((int)UserLevels.WorkshopManager)
                    where u.ManagesWorkshop == null
                    select u).ToArray();
        }

        /// <summary>
        /// Gets all users with team manager privilages that are not
        /// assigned to a team.
        /// </summary>
        /// <returns></returns>
        public User[] GetAvailableTeamManagers()
        {
            // Filtering happens in memory after all team managers are loaded.
            return (from u in GetByUserLevel((int)UserLevels.TeamManager)
                    where u.ManagesTeam == null
                    select u).ToArray();
        }
    }
}

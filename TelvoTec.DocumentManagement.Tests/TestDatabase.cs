namespace TelvoTec.DocumentManagement.Tests
{
    using NHibernate;
    using TelvoTec.DocumentManagement.Core.Models;
    using TelvoTec.DocumentManagement.Infrastructure.DataAccess;

    /// <summary>
    /// Works on the MariaDB database that run.sh starts, through the session that the repositories
    /// share outside a web request.
    /// </summary>
    public static class TestDatabase
    {
        /// <summary>
        /// Deletes every row and forgets the entities the shared session holds.
        /// </summary>
        public static void Empty()
        {
            ISession session = NHibernateHelper.Instance.BeginSession();
            session.Clear();
            session.CreateQuery("delete from Workshop").ExecuteUpdate();
            session.CreateQuery("delete from Team").ExecuteUpdate();
            session.CreateQuery("delete from User").ExecuteUpdate();
        }

        /// <summary>
        /// Saves a user of the given level through the user repository.
        /// </summary>
        public static User AddUser(string username, UserLevels level)
        {
            var user = new User { Username = username, Firstname = "First", Lastname = username, Email = username + "@mail.example", UserLevel = (int)level };
            new UserRepository().Save(user);
            return user;
        }

        /// <summary>
        /// Writes the pending changes and forgets the loaded entities, so the next reads come from
        /// the database.
        /// </summary>
        public static void Reload()
        {
            ISession session = NHibernateHelper.Instance.BeginSession();
            session.Flush();
            session.Clear();
        }
    }
}

using NHibernate;

namespace TelvoTec.DocumentManagement.Infrastructure.DataAccess
{
    /// <summary>
    /// Base repository class for all repositories that use NHibernate as persistence framework.
    /// </summary>
    public abstract class NHibernateRepository
    {
        private ISession _session;

        /// <summary>
        /// Gets the NHibernate session that should be used for database operations.
        /// </summary>
        protected ISession Session
        {
            get { return _session; }
            private set { _session = value; }
        }

        /// <summary>
        /// Creates a new instance of a repository class. 
        /// </summary>
        protected NHibernateRepository()
        {
            // The session is taken once at construction, so a repository kept beyond the request
            // it was created in still holds that request's session, even after it has been closed.
            Session = NHibernateHelper.Instance.BeginSession();
        }
    }    
}

using NHibernate;
using NHibernate.Cfg;
using System.Web;
using System.Reflection;

namespace TelvoTec.DocumentManagement.Infrastructure.DataAccess
{
    /// <summary>
    /// Encapsulates all helper methods for using NHibernate.
    /// </summary>
    public sealed class NHibernateHelper
    {
        private const string CurrentSessionKey = "nhibernate.current_session";
        private const string CurrentTransactionKey = "nhibernate.current_transaction";        

        private readonly ISessionFactory _sessionFactory;
        private ISession _session;
        private ITransaction _transaction;

        /// <summary>
        /// Gets the singleton instance of NHibernateHelper.
        /// </summary>
        public static NHibernateHelper Instance
        {
            get
            {
                return Nested.Instance;
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="NHibernateHelper"/> class,
        /// initializes it's NHibernate <see cref="ISessionFactory"/> and 
        /// determines which assemblies should be configured to use NHibernate.
        /// </summary>
        private NHibernateHelper()
        {
            Configuration cfg = new Configuration();
            cfg.Configure();
            cfg.AddAssembly(Assembly.GetExecutingAssembly());

            _sessionFactory = cfg.BuildSessionFactory();
        }

        private ISession ContextSession
        {
            get
            {
                // Inside a web request the session lives in HttpContext.Items, so each request
                // gets its own; outside one it falls back to the field on the singleton, shared by
                // every caller.
                if (HttpContext.Current != null)
                    return HttpContext.Current.Items[CurrentSessionKey] as ISession;

                return _session;
            }
            set
            {
                if (HttpContext.Current != null)
                    HttpContext.Current.Items[CurrentSessionKey] = value;
                else
                    _session = value;
            }
        }

        private ITransaction ContextTransaction
        {
            get
            {
                // Kept in the same store as the session so that the transaction and session share
                // one lifetime per request.
                if (HttpContext.Current != null)
                    return HttpContext.Current.Items[CurrentTransactionKey] as ITransaction;

                return _transaction;
            }
            set
            {
                if (HttpContext.Current != null)
                    HttpContext.Current.Items[CurrentTransactionKey] = value;
                else
                    _transaction = value;
            }
        }

        /// <summary>
        /// Initializes a new session for this instance of <see cref="NHibernateHelper"/>.
        /// </summary>
        /// <returns></returns>
        public ISession BeginSession()
        {
            ISession session = ContextSession;

            // Only the first call in a request opens a session; later calls, including those from
            // every repository constructor, get the same one.
            if (session == null)
            {
                session = _sessionFactory.OpenSession();
                ContextSession = session;
            }

            return session;
        }

        /// <summary>
        /// Closes the session for this instance of <see cref="NHibernateHelper"/>.
        /// </summary>
        public void CloseSession()
        {
            if (ContextSession == null)
            {
                // Do nothing. No session exists.
            }
            else
            {
                ContextSession.Close();
                ContextSession = null;
            }
        }

        /// <summary>
        /// Initializes a database transaction for this instance of <see cref="NHibernateHelper"/>.
        /// </summary>
        public void BeginTransaction()
        {
            ITransaction transaction = ContextTransaction;

            if (transaction == null)
            {
                // The transaction starts on the shared request session, so all repositories in the
                // request take part in it.
                transaction = BeginSession().BeginTransaction();
                ContextTransaction = transaction;
            }
        }

        /// <summary>
        /// Gets the current transaction of this instance of <see cref="NHibernateHelper"/>,
        /// if there is any. If there is no open transaction, a new transaction will be created.
        /// </summary>
        /// <returns></returns>
        public ITransaction GetTransaction()
        {
            ITransaction transaction = ContextTransaction;

            if (transaction == null)
            {
                // BeginTransaction stores the new transaction in the context, so it is read back
                // from there.
                BeginTransaction();
                transaction = ContextTransaction;
            }

            return transaction;
        }

        /// <summary>
        /// Commits the current database transaction if an open transaction exists.
        /// </summary>
        public void CommitTransaction()
        {
            ITransaction transaction = ContextTransaction;

            try
            {
                // Commit is skipped when there is no transaction or it has already ended, so
                // calling this twice does nothing further.
                if (TransactionIsOpened)
                {
                    transaction.Commit();
                    // The session is left open after commit; only rollback closes it.
                    ContextTransaction = null;
                }
            }
            catch (HibernateException)
            {
                // On failure the transaction is rolled back and the session closed before the
                // error is passed on.
                RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Rollbacks the currently active database transaction, if there is any.
        /// </summary>
        public void RollbackTransaction()
        {
            ITransaction transaction = ContextTransaction;

            try
            {
                if (TransactionIsOpened)
                {
                    transaction.Rollback();
                }
                // The transaction is cleared even when it had already ended, so the next request
                // of the same context starts afresh.
                ContextTransaction = null;
            }
            finally
            {
                // Runs even if the rollback itself throws, so the session is always released.
                CloseSession();
            }
        }

        /// <summary>
        /// Determines whether a database transaction is opened on this 
        /// instance of <see cref="NHibernateHelper"/>.
        /// </summary>
        private bool TransactionIsOpened
        {
            get
            {
                bool transactionIsOpened = true;

                // Determine if a transaction is open
                ITransaction t = ContextTransaction;

                // A transaction that has ended remains stored until cleared, so the flags must be
                // checked as well as null.
                if (t == null || t.WasCommitted || t.WasRolledBack)
                    transactionIsOpened = false;

                return transactionIsOpened;
            }
        }

        /// <summary>
        /// Closes the session factory.
        /// </summary>
        public void CloseSessionFactory()
        {
            if (_sessionFactory != null)
            {
                _sessionFactory.Close();
            }
        }

        /// <summary>
        /// Encapsulates the initialization protocol of the singleton pattern.
        /// </summary>
        private class Nested
        {
            /// <summary>
            /// A static field in a nested class is created on first use of Instance; the session
            /// factory is built then, and only once per application domain.
            /// </summary>
            public static readonly NHibernateHelper Instance = new NHibernateHelper();
        }
    }
}

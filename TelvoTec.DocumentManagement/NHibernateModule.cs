/*
 * Wraps each HTTP request in one database transaction through the shared NHibernateHelper
 * instance. BeginRequest opens the transaction; EndRequest commits it or rolls it back, then
 * closes the session.
 */
using System;
using System.Web;
using TelvoTec.DocumentManagement.Infrastructure.DataAccess;

namespace TelvoTec.DocumentManagement
{
    public class NHibernateModule : IHttpModule
    {
        #region IHttpModule Members

        public void Init(HttpApplication context)
        {
            context.BeginRequest += BeginTransaction;
            context.EndRequest += CloseTransactionAndSession;
        }

        private void BeginTransaction(Object sender, EventArgs e)
        {
            NHibernateHelper.Instance.BeginTransaction();
        }

        private void CloseTransactionAndSession(Object sender, EventArgs e)
        {
            // A request that ended in an unhandled error keeps none of its changes.
            if (HttpContext.Current.Error == null)
                NHibernateHelper.Instance.CommitTransaction();
            else
                NHibernateHelper.Instance.RollbackTransaction();
            // The session is closed after commit and after rollback alike, so it does not stay
            // open past the request.
            NHibernateHelper.Instance.CloseSession();
        }

        public void Dispose()
        {
        }

        #endregion
    }
}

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
            NHibernateHelper.Instance.CommitTransaction();
            NHibernateHelper.Instance.CloseSession();
        }

        public void Dispose()
        {
        }

        #endregion
    }
}

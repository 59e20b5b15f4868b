/*
 * Plays two requests through NHibernateModule's private handlers, with a fresh HttpContext set as
 * current for each. A team saved in a request without an error must be stored. A team saved in a
 * request that recorded an error through AddError must not be.
 */
namespace TelvoTec.DocumentManagement.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Web;
    using NUnit.Framework;
    using TelvoTec.DocumentManagement.Core.Models;
    using TelvoTec.DocumentManagement.Infrastructure.DataAccess;

    /// <summary>
    /// The request transaction, through the handlers that the module hangs on BeginRequest and
    /// EndRequest, in a request context of their own.
    /// </summary>
    [TestFixture]
    public class NHibernateModuleTests
    {
        [TearDown]
        public void LeaveTheRequest()
        {
            // This runs even when a request throws partway, so later tests never run inside a
            // leftover request.
            HttpContext.Current = null;
        }

        private static void Request(string teamName, Exception unhandledError)
        {
            var module = new NHibernateModule();
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            Raise(module, "BeginTransaction");
            new TeamRepository().Save(new Team { Name = teamName });
            if (unhandledError != null)
                HttpContext.Current.AddError(unhandledError);
            Raise(module, "CloseTransactionAndSession");
            HttpContext.Current = null;
        }

        private static void Raise(NHibernateModule module, string handler)
        {
            // The handlers are private, so they are found by name with non-public binding flags.
            // They are invoked with a null sender and empty event arguments.
            typeof(NHibernateModule).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(module, new object[] { null, EventArgs.Empty });
        }

        [Test]
        public void ARequestKeepsItsChangesUnlessItEndsInAnUnhandledError()
        {
            TestDatabase.Empty();

            Request("Team A", null);
            Request("Team B", new InvalidOperationException());

            CollectionAssert.AreEqual(new[] { "Team A" }, new TeamRepository().GetAll().Select(t => t.Name));
        }
    }
}

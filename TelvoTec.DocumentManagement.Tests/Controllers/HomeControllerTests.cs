/*
 * Calls HomeController directly, with no request context. Index must put the welcome text in
 * ViewData under Message, and About must return a view.
 */
namespace TelvoTec.DocumentManagement.Tests.Controllers
{
    using System.Web.Mvc;
    using NUnit.Framework;
    using TelvoTec.DocumentManagement.Controllers;

    [TestFixture]
    public class HomeControllerTests
    {
        [Test]
        public void IndexShowsTheWelcomeMessageAndAboutOpens()
        {
            var controller = new HomeController();

            var index = (ViewResult)controller.Index();

            Assert.AreEqual("Welcome to ASP.NET MVC!", index.ViewData["Message"]);
            Assert.IsInstanceOf<ViewResult>(controller.About());
        }
    }
}

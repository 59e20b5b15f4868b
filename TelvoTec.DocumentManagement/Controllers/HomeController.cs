/*
 * Serves the home and about pages; the index page also passes a fixed welcome message through
 * ViewData.
 */
using System.Web.Mvc;

namespace TelvoTec.DocumentManagement.Controllers
{
    [HandleError]
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            ViewData["Message"] = "Welcome to ASP.NET MVC!";

            return View();
        }

        public ActionResult About()
        {
            return View();
        }
    }
}

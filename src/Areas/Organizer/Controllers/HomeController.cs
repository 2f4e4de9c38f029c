/*
 * Serves the Organizer area's main page and two partial views; every action needs the Organizer
 * role, which the forms authenticate handler reloads from the login table on each request.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace LoginScreenDemo.Areas.Organizer.Controllers
{
    public class HomeController : Controller
    {
        //
        // GET: /Organizer/Home/

        [Authorize(Roles="Organizer")]
        public ActionResult Index()
        {
            return View();
        }

        [Authorize(Roles = "Organizer")]
        public PartialViewResult Task1()
        {
            return PartialView();
        }

        [Authorize(Roles = "Organizer")]
        public PartialViewResult Task2()
        {
            return PartialView();
        }
    }
}

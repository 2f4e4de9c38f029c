/*
 * Serves the Moniter area's main page and two partial views; every action needs the Moniter role,
 * which the forms authenticate handler reloads from the login table.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace LoginScreenDemo.Areas.Moniter.Controllers
{
    public class HomeController : Controller
    {
        //
        // GET: /Moniter/Home/

        [Authorize(Roles = "Moniter")]
        public ActionResult Index()
        {
            return View();
        }

        [Authorize(Roles = "Moniter")]
        public PartialViewResult Task1()
        {
            return PartialView();
        }

        [Authorize(Roles = "Moniter")]
        public PartialViewResult Task2()
        {
            return PartialView();
        }
    }
}

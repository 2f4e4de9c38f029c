/*
 * Registers the Moniter area's route, so "/Moniter" reaches Home.Index and "/Moniter/Home/Task1"
 * reaches Task1, with an optional id segment; RegisterAllAreas in Application_Start calls it.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace LoginScreenDemo.Areas.Moniter
{
    public class MoniterAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Moniter";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            context.MapRoute(
                "Moniter_default",
                "Moniter/{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}

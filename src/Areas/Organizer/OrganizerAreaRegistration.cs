/*
 * Registers the Organizer area's route, so "/Organizer" reaches Home.Index and
 * "/Organizer/Home/Task2" reaches Task2, with an optional id segment; RegisterAllAreas in
 * Application_Start calls it.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace LoginScreenDemo.Areas.Organizer {
    public class OrganizerAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Organizer";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            context.MapRoute(
                "Organizer_default",
                "Organizer/{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}

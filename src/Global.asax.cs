/*
 * Starts the MVC application and rebuilds the user on each request from the forms cookie.
 * Application_Start registers area routes, the global error filter, then the default route. The
 * authenticate handler decrypts the cookie, reloads the login's role from the database, and builds
 * a principal whose roles feed the controllers' Authorize attributes.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using System.Security.Principal;
using LoginScreenDemo.Business;

namespace LoginScreenDemo {
    public class MvcApplication : System.Web.HttpApplication {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters) {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes) {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

           // No {id} segment; the namespace limit keeps this route from also matching the area
           // HomeControllers of the same name.
           routes.MapRoute("Default", "{controller}/{action}", new { controller = "Home", action = "Index" }, new string[] { "LoginScreenDemo.Controllers" });

        }

        protected void Application_Start() {
            // Areas go first so their routes are tried before this catch-all; otherwise
            // "/Moniter/Home" would match controller Moniter.
            AreaRegistration.RegisterAllAreas();

          RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }

        /// <summary>
        /// Authentication Module
        /// </summary>
        protected void FormsAuthentication_OnAuthenticate(Object sender, FormsAuthenticationEventArgs e)
        {
            if (FormsAuthentication.CookiesSupported)
            {
                if (Request.Cookies[FormsAuthentication.FormsCookieName] != null)
                {
                    try
                    {
                        FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(Request.Cookies[FormsAuthentication
                            .FormsCookieName].Value);
                        String userName = ticket.Name;
                        String userRoles = string.Empty;
                        LoginManager logManager = new LoginManager();
                        // The using block disposes this request's context right after the role
                        // query.
                        using (logManager.studentContext)
                            userRoles = logManager.GetRole(userName);
                        // Roles split on semicolons, so a stored "Organizer;Moniter" grants both
                        // roles.
                        if (ticket.Expired || userRoles == null)
                            /* Expired ticket or removed login: the request stays anonymous.*/
                            e.User = new GenericPrincipal(new GenericIdentity(string.Empty), new string[0]);
                        else
                            e.User = new GenericPrincipal(new GenericIdentity(userName, "Forms"), userRoles.Split(';') );
                    }
                    catch (Exception)
                    {
                        /* Decrypt method failed.*/  
                    }
                }
            }
        }  
    }
}

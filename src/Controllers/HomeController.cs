/*
 * Serves the public pages and drives forms sign-in and sign-out. The POST Login checks the form,
 * asks LoginManager to validate the credentials, then sets a session-only auth cookie and stores
 * name and role in session; the role comes from RoleName, which that same ValidateLogin call
 * fills. The controller owns its LoginManager and disposes its context along with itself.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using LoginScreenDemo.Business;
using LoginScreenDemo.ViewModel;

namespace LoginScreenDemo.Controllers
{
    public class HomeController : Controller
    {
        #region Properties
        LoginManager loginManager;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>

        public HomeController()
        {
            loginManager = new LoginManager();
        }
        #endregion

        #region Default Methods
        /// <summary>
        /// Intial Page
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Actual Login Page
        /// </summary>
        public ActionResult Login()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Login(LoginVM loginVM)
        {
            try
            {
                
                // A missing name or password sends back the form partial with the Required
                // messages.
                if (!ModelState.IsValid)
                    return PartialView("Login", loginVM);
                bool isValidUser = loginManager.ValidateLogin(loginVM);
                if (isValidUser)
                {  
                      FormsAuthentication.SetAuthCookie(loginVM.LoginName, false);
                    Session["LoginName"] = loginVM.LoginName;
                    Session["Role"] = loginManager.RoleName;
                    // Success returns the bare text "1", while failure returns the form partial
                    // with its error, so the caller can tell them apart by content.
                    return Content("1");
                }
                else
                {
                    ModelState.AddModelError("", "Invalid user name and password!");
                    return PartialView("Login", loginVM);
                }
            }
            catch(Exception e)
            {
                // Any exception, such as a database error or a malformed stored salt, comes back
                // as plain message text.
                return Content(e.Message);
            }   
           
            
        }
        [Authorize]
        public ActionResult Logout()
        {
            FormsAuthentication.SignOut();
            Session["LoginName"] = null;
            Session["Role"] = null;
            return RedirectToAction("Index");
        }
          [Authorize]
        public ActionResult SiteMap()
        {
            return View();
        }

        /// <summary>
        /// Releasing the login manager's context with the controller
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                loginManager.studentContext.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        

        

       

        

    }
}

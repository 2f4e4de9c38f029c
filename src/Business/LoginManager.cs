using System.Linq;
using LoginScreenDemo.Models;
using LoginScreenDemo.ViewModel;

namespace LoginScreenDemo.Business
{
    public class LoginManager :BaseManager
    {
        public string RollName { get; set; }

       /// <summary>
       /// Checking user enter valid or not
       /// </summary>
        public bool ValidateLogin(LoginVM loginContext)
        {
            var oLoginDetail = new {Role=string.Empty,LoginName=string.Empty};
            oLoginDetail = (from login in studentContext.tblLogins
                            where login.LoginName == loginContext.LoginName
                            && login.Password == loginContext.Password
                            select new
                            {
                                Role=login.Role,
                                LoginName=login.LoginName
                                
                                }).FirstOrDefault();

            if (oLoginDetail == null || oLoginDetail.LoginName == null)
            {
                return false;
            }
            else
            {
                RollName = oLoginDetail.Role;
                return true;
            }
        }
        /// <summary>
        /// Getting User Role
        /// </summary>
        public string GetRole(string userName)
        {
            var userRole = (from login in studentContext.tblLogins
                            where login.LoginName == userName
                            select login.Role).FirstOrDefault();
            return userRole;
        }
    }
}

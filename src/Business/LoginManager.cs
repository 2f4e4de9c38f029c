/*
 * Checks a login name and password against tblLogins and looks up a login's role. ValidateLogin
 * fetches the row by name, verifies the password with a salted PBKDF2 hash, and on success leaves
 * the role in RoleName for the caller to read next; GetRole serves the per-request role lookup.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using LoginScreenDemo.Models;
using LoginScreenDemo.ViewModel;

namespace LoginScreenDemo.Business
{
    public class LoginManager :BaseManager
    {
        public string RoleName { get; set; }

       /// <summary>
       /// Checking user enter valid or not
       /// </summary>
        public bool ValidateLogin(LoginVM loginContext)
        {
            // Declared with the query's exact anonymous shape so the query result can be assigned
            // to it.
            var oLoginDetail = new {Role=string.Empty,LoginName=string.Empty,Password=string.Empty};
            oLoginDetail = (from login in studentContext.tblLogins
                            where login.LoginName == loginContext.LoginName
                            select new
                            {
                                Role=login.Role,
                                LoginName=login.LoginName,
                                Password=login.Password
                                }).FirstOrDefault();

            // FirstOrDefault yields null when no row has that name, and the password is hashed
            // only once a row exists.
            if (oLoginDetail == null || oLoginDetail.LoginName == null || !PasswordMatches(loginContext.Password, oLoginDetail.Password))
            {
                return false;
            }
            else
            {
                // Set only on success, so after a failed call it keeps any earlier value.
                RoleName = oLoginDetail.Role;
                return true;
            }
        }
        /// <summary>
        /// Checking a password against its stored "salt:hash" (Base64, PBKDF2 with SHA-256, 10000 rounds)
        /// </summary>
        static bool PasswordMatches(string password, string storedPassword)
        {
            string[] saltAndHash = (storedPassword ?? string.Empty).Split(':');
            if (saltAndHash.Length != 2)
                return false;
            // Invalid Base64 in the salt throws FormatException, which the Login action returns as
            // its text.
            byte[] hash = new Rfc2898DeriveBytes(password, Convert.FromBase64String(saltAndHash[0]), 10000, HashAlgorithmName.SHA256).GetBytes(32);
            return Convert.ToBase64String(hash) == saltAndHash[1];
        }
        /// <summary>
        /// Getting User Role
        /// </summary>
        public string GetRole(string userName)
        {
            // Null when no row matches, which the authenticate handler treats as a removed login.
            var userRole = (from login in studentContext.tblLogins
                            where login.LoginName == userName
                            select login.Role).FirstOrDefault();
            return userRole;
        }
    }
}

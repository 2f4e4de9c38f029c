/*
 * Binds the login form; Required makes ModelState invalid when either field is missing, so Login
 * redisplays the form.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace LoginScreenDemo.ViewModel
{
    public class LoginVM :BaseVM
    {
        [Required(ErrorMessage = "Please enter valid user name.")]
        public string LoginName { get; set; }
        [Required(ErrorMessage = "Please enter valid password.")]
        public string Password { get; set; }
    }
}

/*
 * Holds success and failure message text for derived view models to carry to views.
 */
using System.Web;

namespace LoginScreenDemo.ViewModel
{
    public class BaseVM
    {
        public string Sucess_Message { get; set; }
        public string Failuar_Message { get; set; }
    }
}

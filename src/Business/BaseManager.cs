/*
 * Gives every manager its own StudentEntities context, created at construction; the callers shown
 * dispose it.
 */
using LoginScreenDemo.Models;

namespace LoginScreenDemo.Business
{
    public class BaseManager
    {


        public StudentEntities studentContext;
        public BaseManager()
        {
            studentContext = new StudentEntities();
        }
    }

}

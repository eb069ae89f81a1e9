using System.Linq;

namespace CyvoTra.Core.Web
{
    public class UserDataManager
    {
        /// <summary>
        /// Loads the user with the given name and detaches it from its context, so that another
        /// context can attach it. The result is null when there is no such user.
        /// </summary>
        public static User GetUser(string username)
        {
            CyvoTradbContainer db = new CyvoTradbContainer();
            User user = (from u in db.Users
                         where u.Username == username
                         select u).FirstOrDefault();
            if (user != null)
                db.Detach(user);
            return user;
        }
    }
}

using AppStandard.Model.RestAPI;
using System.Threading.Tasks;

namespace AppStandard.Interfaces
{
    public interface IRestService
    {
        /// <summary>
        /// this method gets a session ID from PTS if it has not yet retreived a valid session
        /// </summary>
        /// <returns></returns>
        Task<bool> GetSession();

        /// <summary>
        /// activates an API session via REST
        /// </summary>
        /// <returns></returns>
        Task<bool> ActivateSession();

        /// <summary>
        /// registers a new user with email, first name and last name and returns the password to use
        /// </summary>
        /// <param name="checkUser"></param>
        /// <returns></returns>
        Task<string> Register(REST_RegisterUser checkUser);

        /// <summary>
        /// gets user information for a particular user using his login and password
        /// </summary>
        /// <returns>the user including all information</returns>
        Task<Model.RestAPI.RestUser.REST_User> GetUser(string login, string password);

        /// <summary>
        /// sends email to user to login, if he has forgotten his password
        /// </summary>
        /// <param name="userLogin"></param>
        /// <returns></returns>
        Task<bool> ForgotPassword(string userLogin);
    }
}

using PortalBuilder.Base;

namespace PortalBuilder.PortalServices 
{
    /// <summary>
    /// LoginService used for login/logut operation for Portal
    /// </summary>
    public interface ILoginService
    {
        /// <summary>
        /// Loginprocessor.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        ///<returns>the login result. zero is true,negtive is failed</returns>
        ServiceReturn<int> Login(string userName, string password);

        /// <summary>
        /// Logout by account name.
        /// </summary>
        /// <param name="accountName">The account name.</param>
        /// <returns>the logout result. true for success</returns>
        ServiceReturn<bool> Logout(string accountName);

        /// <summary>
        /// Logout by user id
        /// </summary>
        /// <param name="userID">The user ID.</param>
        /// <returns>the logout result. true for success</returns>
        ServiceReturn<bool> Logout(int userID);
    }
}

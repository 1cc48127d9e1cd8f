/*
 * Stand-in for the directory library the portal's login service was written against: it logs a
 * user in against an LDAP directory and reads the user's details, through System.DirectoryServices.
 * Only what the login service calls is here.
 */
using System;
using System.DirectoryServices;

namespace ActiveDirectory
{
    public static class Utility
    {
        public enum LoginResult
        {
            LOGIN_OK,
            LOGIN_USER_DOESNT_EXIST,
            LOGIN_USER_ACCOUNT_INACTIVE,
            LOGIN_PASSWORD_INCORRECT
        }

        /// <summary>
        /// The directory (an LDAP:// path) and the account the library searches it with.
        /// </summary>
        public static string ADPath = string.Empty;
        public static string ADUser = string.Empty;
        public static string ADPassword = string.Empty;
    }

    public class ADUser
    {
        public string UserName = string.Empty;
        public string FirstName = string.Empty;
        public string LastName = string.Empty;
        public string Title = string.Empty;
        public string Email = string.Empty;
        public string PostalAddress = string.Empty;
    }

    public class ADManager
    {
        // Set in userAccountControl when the account is disabled.
        private const int ACCOUNTDISABLE = 0x2;

        private static ADManager m_Instance = new ADManager();

        public static ADManager Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Finds the user and checks the password by binding to the directory as that user.
        /// </summary>
        public static Utility.LoginResult Login(string userName, string password)
        {
            SearchResult user = FindUser(userName);
            if (user == null)
                return Utility.LoginResult.LOGIN_USER_DOESNT_EXIST;
            if (user.Properties.Contains("userAccountControl") &&
                (Convert.ToInt32(user.Properties["userAccountControl"][0]) & ACCOUNTDISABLE) != 0)
                return Utility.LoginResult.LOGIN_USER_ACCOUNT_INACTIVE;
            try
            {
                using (DirectoryEntry entry = new DirectoryEntry(Utility.ADPath, userName, password))
                {
                    object bound = entry.NativeObject;
                }
            }
            catch (Exception)
            {
                return Utility.LoginResult.LOGIN_PASSWORD_INCORRECT;
            }
            return Utility.LoginResult.LOGIN_OK;
        }

        public ADUser LoadUser(string userName)
        {
            SearchResult found = FindUser(userName);
            ADUser user = new ADUser();
            user.UserName = userName;
            if (found != null)
            {
                user.FirstName = Read(found, "givenName");
                user.LastName = Read(found, "sn");
                user.Title = Read(found, "title");
                user.Email = Read(found, "mail");
                user.PostalAddress = Read(found, "streetAddress");
            }
            return user;
        }

        private static SearchResult FindUser(string userName)
        {
            using (DirectoryEntry root = new DirectoryEntry(Utility.ADPath, Utility.ADUser, Utility.ADPassword))
            using (DirectorySearcher searcher = new DirectorySearcher(root))
            {
                searcher.Filter = "(&(objectClass=user)(sAMAccountName=" + userName.Replace("(", "\\28").Replace(")", "\\29").Replace("*", "\\2a") + "))";
                return searcher.FindOne();
            }
        }

        private static string Read(SearchResult result, string property)
        {
            return result.Properties.Contains(property) ? Convert.ToString(result.Properties[property][0]) : string.Empty;
        }
    }
}

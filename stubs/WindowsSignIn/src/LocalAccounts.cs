/*
 * Stand-in for Windows sign-in, which isn't here under Mono on Linux: it checks a user's password
 * and group membership against the accounts file WindowsAccounts.xml beside this assembly, read
 * on each check.
 */
using System;
using System.IO;
using System.Xml;

namespace WindowsSignIn
{
    public static class LocalAccounts
    {
        public const string FILE_NAME = "WindowsAccounts.xml";

        /// <summary>
        /// True when the account exists, the password is its own and the account is in the group.
        /// A user name may carry a domain ("user@domain"), which is not compared.
        /// </summary>
        public static bool LogOn(string userName, string password, string groupName)
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(LocalAccounts).Assembly.Location), FILE_NAME);
            if (userName == null || !File.Exists(file))
                return false;
            string name = userName.Split('@')[0];
            XmlDocument accounts = new XmlDocument();
            accounts.XmlResolver = null;
            accounts.Load(file);
            foreach (XmlElement account in accounts.DocumentElement.GetElementsByTagName("Account"))
            {
                if (!string.Equals(account.GetAttribute("Name"), name, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (account.GetAttribute("Password") != password)
                    return false;
                foreach (string group in account.GetAttribute("Groups").Split(';'))
                    if (string.Equals(group.Trim(), groupName, StringComparison.OrdinalIgnoreCase))
                        return true;
                return false;
            }
            return false;
        }
    }
}

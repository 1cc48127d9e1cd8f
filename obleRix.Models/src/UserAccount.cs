/*
 * Holds a user account: its id, login name, password, description, full name, e-mail and whether
 * it is active. Every string starts empty and a new account starts active. The properties read and
 * write their fields with no checks.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// An account a user logs in to the portal with.
    /// </summary>
    [Serializable]
    public class UserAccount : CBaseModel, IUserAccount
    {
        protected string m_UserID = string.Empty;
        protected string m_Name = string.Empty;
        protected string m_Password = string.Empty;
        protected string m_Description = string.Empty;
        protected string m_FullName = string.Empty;
        protected string m_Email = string.Empty;
        protected bool m_Active = true;

        public UserAccount()
        {
        }

        public string UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string FullName
        {
            get { return m_FullName; }
            set { m_FullName = value; }
        }

        public string Email
        {
            get { return m_Email; }
            set { m_Email = value; }
        }

        public bool Active
        {
            get { return m_Active; }
            set { m_Active = value; }
        }

        /// <summary>
        /// Chains to the parameterless constructor, then sets only the id and name. The other
        /// fields keep their initializer values, so the account is active with an empty password,
        /// description, full name and e-mail.
        /// </summary>
        public UserAccount(string userID, string name)
            : this()
        {
            m_UserID = userID;
            m_Name = name;
        }
    }
}

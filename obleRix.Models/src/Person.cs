/*
 * Holds a person's name, title, address, e-mail and the ID of the user account the person is tied
 * to, and builds a display name from the first and last names.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A person of the organization, tied to a user account.
    /// </summary>
    [Serializable]
    public class Person : CBaseModel, IPerson
    {
        /// <summary>
        /// Starts at 0. PersonCollection.GetPersonById matches persons on this field.
        /// </summary>
        protected int m_UserAccountID = 0;
        protected string m_FirstName = string.Empty;
        protected string m_LastName = string.Empty;
        protected string m_Title = string.Empty;
        protected string m_Address = string.Empty;
        protected string m_eMail = string.Empty;

        public Person()
        {
        }

        public int UserAccountID
        {
            get { return m_UserAccountID; }
            set { m_UserAccountID = value; }
        }

        public string FirstName
        {
            get { return m_FirstName; }
            set { m_FirstName = value; }
        }

        public string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public string Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }

        public string eMail
        {
            get { return m_eMail; }
            set { m_eMail = value; }
        }

        public string FullName
        {
            // Trim drops the joining space when one part is empty: first "A" and last "" gives
            // "A", and both empty gives "". Spaces at the outer ends of the parts are removed as
            // well.
            get { return (m_FirstName + " " + m_LastName).Trim(); }
        }
    }
}

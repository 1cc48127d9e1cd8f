/*
 * Carries a login token with its numeric id, the user's id and name, and its creation and expiry
 * times. The parameterless constructor sets both times to the moment of construction, so they
 * start equal until DateExpire is set. The copying constructor takes every value from another
 * token instead.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The token a logged-in user holds until it expires.
    /// </summary>
    [Serializable]
    public class SecurityToken : ISecurityToken
    {
        protected int m_ID = 0;
        protected string m_Token = string.Empty;
        protected string m_UserID = string.Empty;
        protected string m_UserName = string.Empty;
        protected DateTime m_DateCreate = DateTime.Now;
        protected DateTime m_DateExpire = DateTime.Now;

        public SecurityToken()
        {
        }

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Token
        {
            get { return m_Token; }
            set { m_Token = value; }
        }

        public string UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        public DateTime DateCreate
        {
            get { return m_DateCreate; }
            set { m_DateCreate = value; }
        }

        public DateTime DateExpire
        {
            get { return m_DateExpire; }
            set { m_DateExpire = value; }
        }

        /// <summary>
        /// The field initializers run first, then all six values are overwritten from the given
        /// token; a null token throws NullReferenceException on the first read.
        /// </summary>
        public SecurityToken(ISecurityToken token)
        {
            m_ID = token.ID;
            m_Token = token.Token;
            m_UserID = token.UserID;
            m_UserName = token.UserName;
            m_DateCreate = token.DateCreate;
            m_DateExpire = token.DateExpire;
        }
    }
}

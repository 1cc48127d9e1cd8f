/*
 * Holds an organization's details: a numeric ID, name, address, description, web site, e-mail,
 * phone and fax.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The organization that runs the portal.
    /// </summary>
    [Serializable]
    public class Organization : CBaseModel, IOrganization
    {
        /// <summary>
        /// ID starts at 0 and every text field starts as an empty string, not null, so a new
        /// instance can be read without null checks. The setters take any value, null included,
        /// without checking it.
        /// </summary>
        protected int m_ID = 0;
        protected string m_Name = string.Empty;
        protected string m_Address = string.Empty;
        protected string m_Description = string.Empty;
        protected string m_WebSite = string.Empty;
        protected string m_Email = string.Empty;
        protected string m_Phone = string.Empty;
        protected string m_Fax = string.Empty;

        public Organization()
        {
        }

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string WebSite
        {
            get { return m_WebSite; }
            set { m_WebSite = value; }
        }

        public string Email
        {
            get { return m_Email; }
            set { m_Email = value; }
        }

        public string Phone
        {
            get { return m_Phone; }
            set { m_Phone = value; }
        }

        public string Fax
        {
            get { return m_Fax; }
            set { m_Fax = value; }
        }
    }
}

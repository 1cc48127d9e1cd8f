/*
 * Stores a link's settings: its kind, its target text and whether it opens in a new window.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A link to a page of the portal or to an address.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CLinkControl : CPortalControl, ILinkControl
    {
        /// <summary>
        /// A new link is a PortalPage link with an empty Target that opens in the same window.
        /// </summary>
        protected bool m_OpenInNewWindow = false;
        /// <summary>
        /// Nothing here checks Target against LinkType.
        /// </summary>
        protected string m_Target = string.Empty;
        protected LinkControlTypeEnum m_LinkType = LinkControlTypeEnum.PortalPage;

        public CLinkControl()
        {
        }

        public bool OpenInNewWindow
        {
            get { return m_OpenInNewWindow; }
            set { m_OpenInNewWindow = value; }
        }

        public string Target
        {
            get { return m_Target; }
            set { m_Target = value; }
        }

        public LinkControlTypeEnum LinkType
        {
            get { return m_LinkType; }
            set { m_LinkType = value; }
        }
    }
}

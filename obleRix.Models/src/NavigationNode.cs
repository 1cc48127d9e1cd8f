/*
 * Models one navigation node: the page it opens, its links up to the parent and to the navigation,
 * its child nodes, its display text and its permissions. Nothing here keeps ParentNode and Nodes
 * in step, so setting one leaves the other as it was.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A node of the portal navigation: the page it opens, its child nodes and the permissions that
    /// show it.
    /// </summary>
    [Serializable]
    public class NavigationNode : CBaseModel, INavigationNode, IRequestPermissions2
    {
        protected string m_Name = string.Empty;
        protected IPortalPage m_Page = null;
        /// <summary>
        /// Stays null until it is set. The root that NavigationModel creates is given no parent.
        /// </summary>
        protected INavigationNode m_ParentNode = null;
        protected INavigationModel m_Navigation = null;
        /// <summary>
        /// Starts as an empty collection, so a new node can take children without a null check. The
        /// setter can still replace it, null included.
        /// </summary>
        protected INavigationNodeCollection m_Nodes = new NavigationNodeCollection();
        protected string m_Description = string.Empty;
        protected string m_ImagePath = string.Empty;
        protected string m_STR_ID = string.Empty;
        /// <summary>
        /// Permissions and PermissionItems have getters only, so callers change these lists in
        /// place; neither list can be swapped for another.
        /// </summary>
        protected List<int> m_Permissions = new List<int>();
        protected List<IRequestPermissionItem> m_PermissionItems = new List<IRequestPermissionItem>();

        public NavigationNode()
        {
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public IPortalPage Page
        {
            get { return m_Page; }
            set { m_Page = value; }
        }

        public INavigationNode ParentNode
        {
            get { return m_ParentNode; }
            set { m_ParentNode = value; }
        }

        public INavigationModel Navigation
        {
            get { return m_Navigation; }
            set { m_Navigation = value; }
        }

        public INavigationNodeCollection Nodes
        {
            get { return m_Nodes; }
            set { m_Nodes = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }

        public string STR_ID
        {
            get { return m_STR_ID; }
            set { m_STR_ID = value; }
        }

        public List<int> Permissions
        {
            get { return m_Permissions; }
        }

        public List<IRequestPermissionItem> PermissionItems
        {
            get { return m_PermissionItems; }
        }
    }
}

/*
 * Builds the site map once from the portal's navigation model and keeps its root in m_RootNode.
 * Later calls return that cached tree, so changes to the model after the first build are not seen.
 * GetRootNodeCore goes through BuildSiteMap, so whichever is asked first builds the tree.
 */
using System.Web;
using PortalBuilder.Model;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// The site map of the menu frame, registered in web.config as "PortalSiteMapProvider": one
    /// node per node of the portal's navigation model, under its root, each linking to its page's
    /// .umid address.
    /// </summary>
    public class PortalSiteMapProvider : StaticSiteMapProvider
    {
        private SiteMapNode m_RootNode = null;
        private readonly object m_Lock = new object();

        public override SiteMapNode BuildSiteMap()
        {
            lock (m_Lock)
            {
                // The lock makes concurrent first callers wait while one of them builds the tree;
                // they then get the cached root.
                if (m_RootNode != null)
                    return m_RootNode;
                INavigationNode root = oXPortalProxy.Proxy.Portal.NavigationModel.RootNode;
                m_RootNode = CreateNode(root);
                AddNode(m_RootNode);
                AddChildNodes(m_RootNode, root);
                return m_RootNode;
            }
        }

        private void AddChildNodes(SiteMapNode parent, INavigationNode navigationNode)
        {
            // A node whose Nodes is null is treated as a leaf.
            if (navigationNode.Nodes == null)
                return;
            foreach (INavigationNode child in navigationNode.Nodes)
            {
                SiteMapNode node = CreateNode(child);
                AddNode(node, parent);
                // Recursion walks the tree depth first, so the depth of the call stack equals the
                // depth of the navigation tree.
                AddChildNodes(node, child);
            }
        }

        private SiteMapNode CreateNode(INavigationNode navigationNode)
        {
            // A node without a page gets a null URL. A page with UMID P gets "~/P.umid", so two
            // navigation nodes on the same page share a URL, which StaticSiteMapProvider.AddNode
            // does not accept twice.
            string url = navigationNode.Page != null ? "~/" + navigationNode.Page.UMID + ".umid" : null;
            return new PortalSiteMapNode(this, navigationNode.UMID, url, navigationNode.Name, navigationNode);
        }

        protected override SiteMapNode GetRootNodeCore()
        {
            return BuildSiteMap();
        }
    }
}

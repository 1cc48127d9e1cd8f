/*
 * A site-map node that carries a navigation model node, an image URL and a link target. The
 * constructor builds ImageURL from the portal directory's folder name and the node's ImagePath.
 * IsAccessibleToUser decides access only through the permission checker applied to the navigation
 * node.
 */
using PortalBuilder.Proxy;
using System.Web;
using PortalBuilder.Model;
using System.IO;
using System.Web.SessionState;

namespace PortalBuilder.ASP
{
    public class PortalSiteMapNode : System.Web.SiteMapNode,IRequiresSessionState
    {
        string m_ImageURL = "";
        /// <summary>
        /// The target defaults to "_application" until it is set.
        /// </summary>
        string m_Target = "_application";
        PortalBuilder.Model.INavigationNode m_NaviagtionNode = null;
        public PortalSiteMapNode(System.Web.SiteMapProvider mapProvider,  
        string key,   
        string url,
        string title, INavigationNode navigationNode)
            : base(mapProvider,  
        key,  
        url,
        title)
        {
            DirectoryInfo portalDircectory = new DirectoryInfo(oXPortalProxy.Proxy.PortalDirectory);
            if (navigationNode != null)
            {
                // For a portal directory named "Demo" and an ImagePath of "home.png", this gives
                // "~/Portal/Demo/Images/Navigation/home.png"; an empty ImagePath leaves the URL as
                // "".
                string imageDirectory = "~/Portal/" + portalDircectory.Name + "/Images/Navigation/";
                m_ImageURL = (!string.IsNullOrEmpty(navigationNode.ImagePath)) ? imageDirectory + navigationNode.ImagePath : "";
            }
            m_NaviagtionNode = navigationNode;
        }
        public override string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                base.Url = value;
            }
        }
        public override bool IsAccessibleToUser(System.Web.HttpContext context)
        {
            base.IsAccessibleToUser(context);
            // The base result is discarded; the navigation node must implement
            // IRequestPermissions2 for this cast to succeed.
            bool isAccess = PortalBuilder.ASP.oXPermissionCheker.Premission.HasPermission((IRequestPermissions2)m_NaviagtionNode);
            return isAccess;
        }
        public override bool IsDescendantOf(System.Web.SiteMapNode node)
        {
            return base.IsDescendantOf(node);
        }

        static int iKey = 0;
        public string ImageURL
        {
            get
            {

                return m_ImageURL;
            }
        }

        public string Target
        {
            get
            {
                return m_Target;
            }
            set
            {
                m_Target = value;
            }
        }

        public INavigationNode NavigationNode
        {
            get
            {
                return m_NaviagtionNode;
            }
        }
    }
}

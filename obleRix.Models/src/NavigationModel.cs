/*
 * Holds the portal navigation: a name, a language string ID, and a root node that is created
 * together with the model.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The navigation of the portal, a tree of nodes under one root.
    /// </summary>
    [Serializable]
    public class NavigationModel : CBaseModel, INavigationModel
    {
        protected string m_Name = string.Empty;
        protected INavigationNode m_RootNode = null;
        protected string m_STR_ID = string.Empty;

        public NavigationModel()
        {
            m_ModelName = "NavigationModel";
            m_RootNode = new NavigationNode();
            // The root gets a link back to this model. RootNode has no setter, so this root stays
            // for the model's lifetime.
            m_RootNode.Navigation = this;
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public INavigationNode RootNode
        {
            get { return m_RootNode; }
        }

        public string STR_ID
        {
            get { return m_STR_ID; }
            set { m_STR_ID = value; }
        }
    }
}

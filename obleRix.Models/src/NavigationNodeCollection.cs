using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The child nodes of a navigation node.
    /// </summary>
    [Serializable]
    public class NavigationNodeCollection : ModelCollection<INavigationNode>, INavigationNodeCollection
    {
        public NavigationNodeCollection()
        {
        }

        protected override string NameOf(INavigationNode item)
        {
            return item.Name;
        }
    }
}

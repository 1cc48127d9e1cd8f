using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Base of the menu commands whose sub-items are built from data, once or on each opening.
    /// </summary>
    public abstract class AbstractSubmenuBuilder : AbstractMenuCommand, ISubmenuBuilder
    {
        protected bool m_IsDynamic = false;
        protected bool m_AddInParent = false;

        public AbstractSubmenuBuilder()
        {
        }

        public bool IsDynamic
        {
            get { return m_IsDynamic; }
        }

        public bool AddInParent
        {
            get { return m_AddInParent; }
        }

        public abstract IMenuCommand[] BuildSubmenu(object owner);
    }
}

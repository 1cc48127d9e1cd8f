/*
 * Marks a class as an action and carries, as plain strings, the type names that the manager later
 * resolves for the action and its configuration, together with a name and one flag per page kind.
 * IsSupportPage maps a page to one of those flags, and the manager calls it for each collected
 * attribute when listing actions. The values come from named arguments where the attribute is
 * applied.
 */
using System;
using PortalBuilder.Model;

namespace PortalBuilder.Actions
{
    /// <summary>
    /// Attribute added to class making it an action.
    /// Attribute conatins full action type name and configuration type.
    /// This Attribute can be extended.
    /// Everithing you add here you can use in actionManager.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttribute : Attribute
    {
        /// <summary>
        /// Read by Type.GetType, so it must be assembly-qualified unless the type lives in the
        /// calling assembly or mscorlib; the manager's fallback name match also expects the
        /// "Namespace.Name, Assembly" form.
        /// </summary>
        string m_ActionType = null;
        string m_ActionConfigType = null;
        /// <summary>
        /// Stays null unless it is given through the constructor or the ActionName property;
        /// lookups compare it case-insensitively.
        /// </summary>
        protected string m_ActionName = null;
        /// <summary>
        /// Every flag starts true, so an action is offered on all page kinds unless its usage turns
        /// one off; for example, [Action("X", SupportPortalPreviewPage = false)] drops it only from
        /// preview pages.
        /// </summary>
        protected bool m_SupportPortalPage = true;
        protected bool m_SupportPortalInsertPage = true;
        protected bool m_SupportPortalSelectPage = true;
        protected bool m_SupportPortalPreviewPage = true;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ActionAttribute()
        {
        }

        /// <summary>
        /// Constructor takes actionName as parameter.
        /// </summary>
        /// <param name="actionName">Action Name.</param>
        public ActionAttribute(string actionName)
            : this()
        {
            m_ActionName = actionName;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ActionAttribute()
        {
        }

        /// <summary>
        /// Gets or sets Action type.
        /// </summary>
        public string ActionType
        {
            get
            {
                return m_ActionType;
            }

            set
            {
                m_ActionType = value;
            }
        }
        ///<summary>
        ///Gets or sets Configuration type.
        ///</summary>
        public string ActionConfigType
        {
            get
            {
                return m_ActionConfigType;
            }

            set
            {
                m_ActionConfigType = value;
            }
        }
        /// <summary>
        /// Gets or sets action name.
        /// </summary>
        public string ActionName
        {
            get
            {
                return m_ActionName;
            }

            set
            {
                m_ActionName = value;
            }
        }

        /// <summary>
        /// Get or sets if action is supported in IPortalPage.
        /// </summary>
        public bool SupportPortalPage
        {
            get
            {
                return m_SupportPortalPage;
            }

            set
            {
                m_SupportPortalPage = value;
            }
        }

        public bool SupportPortalInsertPage
        {
            get
            {
                return m_SupportPortalInsertPage;
            }

            set
            {
                m_SupportPortalInsertPage = value;
            }
        }

        public bool SupportPortalSelectPage
        {
            get
            {
                return m_SupportPortalSelectPage;
            }

            set
            {
                m_SupportPortalSelectPage = value;
            }
        }

        public bool SupportPortalPreviewPage
        {
            get
            {
                return m_SupportPortalPreviewPage;
            }

            set
            {
                m_SupportPortalPreviewPage = value;
            }
        }
        /// <summary>
        /// Function checkes if action is supporten in certain portalpage type.
        /// </summary>
        /// <param name="portalPage">Page type to chech against.</param>
        /// <returns>True if is supported false if not.</returns>
        public virtual bool IsSupportPage(IPortalPage portalPage)
        {
            // Only the first interface that matches decides: a page implementing both
            // IPortalInsertPage and IPortalSelectPage uses the insert flag alone. The manager
            // calls this through the base type, so overrides in derived attributes are honoured.
            if (portalPage is IPortalInsertPage)
            {
                return SupportPortalInsertPage;
            }
            else if (portalPage is IPortalSelectPage)
            {
                return SupportPortalSelectPage;
            }
            else if (portalPage is IPortalPreviewPage)
            {
                return SupportPortalPreviewPage;
            }
            //If is action is asigned to custom page type.
            else if (portalPage != null)
            {
                return SupportPortalPage;
            }
            else
            {
                // A null page always lands here, so callers must pass a page.
                throw new NotImplementedException();
            }
        }
    }
}

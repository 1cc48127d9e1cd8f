/*
 * Holds the ActionAttribute instances found by scanning assemblies, and answers every lookup by
 * walking that one list in the order the entries were added. AddActions must run first: a fresh
 * manager is empty, so it reports no supported actions, creates nothing and throws on config
 * lookups. GetSupportedActions asks each attribute whether it accepts the page. CreateIntsance and
 * GetActionConfigType take the first attribute whose name matches and resolve its stored type
 * string by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PortalBuilder.Model;

namespace PortalBuilder.Actions
{
    /// <summary>
    /// Default implementation of IActionManager.
    /// </summary>
    public class DefaultActionManager : IActionManager
    {
        #region members
        /// <summary>
        /// Registration order is kept and decides which entry wins when two share a name; nothing
        /// removes or deduplicates entries.
        /// </summary>
        List<ActionAttribute> m_ActionAttributes;
        #endregion

        #region ctor/dtor
        /// <summary>
        /// Default costructor.
        /// </summary>
        public DefaultActionManager()
        {
            m_ActionAttributes = new List<ActionAttribute>();
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~DefaultActionManager()
        {
        }
        #endregion
        #region methods

        /// <summary>
        /// Get supported actions for specific type of IPortalPage.
        /// </summary>
        /// <param name="portalPage">Page for which to get supported actions.</param>
        /// <returns>List of action names.</returns>
        protected List<string> GetSupportedActions(IPortalPage portalPage)
        {
            List<string> supportedActions = new List<string>();
            foreach (ActionAttribute actionAtr in this.m_ActionAttributes)
            {
                // Each attribute decides from its own flags; a null page throws from IsSupportPage
                // as soon as the list holds any entry.
                if (actionAtr.ActionName != null && actionAtr.IsSupportPage(portalPage))
                    supportedActions.Add(actionAtr.ActionName);
            }
            return supportedActions;
        }

        /// <summary>
        /// Create instance of IAction defined with actionName.
        /// </summary>
        /// <param name="actionName">Action of which to create instance of.</param>
        /// <returns>Instance of IAction.</returns>
        protected IAction CreateIntsance(string actionName)
        {
            IAction action = null;
            ActionAttribute attr = null;
            foreach (ActionAttribute actionAtr in this.m_ActionAttributes)
            {
                // Matches the name case-insensitively, or else the type string: for ActionType
                // "Shop.Actions.SendMail, Shop" the name "SendMail" matches through the
                // ".SendMail," segment, which is compared case-sensitively.
                if ((actionAtr.ActionName != null && actionAtr.ActionName.ToLower() == actionName.ToLower()) || (actionAtr.ActionType != null && actionAtr.ActionType.Contains("." + actionName + ",")))
                {
                    attr = actionAtr;
                    break;
                }
            }
            if (attr == null)
                return null;
            // GetType is asked to throw on an unresolvable string and to ignore case; the type
            // needs a public parameterless constructor, and the as cast yields null for a type
            // that does not implement IAction.
            Type t = Type.GetType(attr.ActionType, true, true);
            action = Activator.CreateInstance(t) as IAction;

            return action; ;
        }

        /// <summary>
        /// Get type of IActionConfiguration that corresponds to specified action name.
        /// </summary>
        /// <param name="actionName">Action name.</param>
        /// <returns>Type of IActionConfiguration.</returns>
        protected Type GetActionConfigType(string actionName)
        {
            Type actionConfigType = null;
            ActionAttribute attr = null;
            foreach (ActionAttribute actionAtr in this.m_ActionAttributes)
            {
                // Unlike CreateIntsance, only the action name is matched here, not the type
                // string.
                if (actionAtr.ActionName != null && actionAtr.ActionName.ToLower() == actionName.ToLower())
                {
                    attr = actionAtr;
                    break;
                }
            }
            if (attr == null)
                throw new InvalidOperationException("Action with name: " + actionName + "  does not exsist!");

            actionConfigType = Type.GetType(attr.ActionConfigType, true, true);
            return actionConfigType;
        }

        /// <summary>
        /// Add List of Actions to Action Manager.
        /// This function can be used specialy if implementation of IActionManager demands addition of actions.
        /// </summary>
        /// <param name="asm">Assembly.</param>
        protected void AddActions(Assembly asm)
        {
            foreach (Type type in asm.GetTypes())
            {
                // Inherit is true and the attribute is inheritable by default, so subclasses of an
                // action class are listed again with the base's attribute, as are attributes
                // derived from ActionAttribute; only the attribute's strings are kept, not the
                // scanned type.
                object[] attributes = type.GetCustomAttributes(typeof(ActionAttribute), true);
                if (attributes == null || attributes.Length <= 0)
                    continue;
                foreach (object attribute in attributes)
                    this.m_ActionAttributes.Add((ActionAttribute)attribute);
            }
        }
        #endregion

        #region IActionManager Members

        /// <summary>
        /// The interface members are explicit and only forward, so callers reach them through an
        /// IActionManager reference.
        /// </summary>
        List<string> IActionManager.GetSupportedActions(IPortalPage page)
        {
            return GetSupportedActions(page);
        }

        IAction IActionManager.CreateIntsance(string actionName)
        {
            return CreateIntsance(actionName);
        }

        Type IActionManager.GetActionConfigType(string actionName)
        {
            return GetActionConfigType(actionName);
        }

        void IActionManager.AddActions(Assembly asm)
        {
            AddActions(asm);
        }

        #endregion
    }
}

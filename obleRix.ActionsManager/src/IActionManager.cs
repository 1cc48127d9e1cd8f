using System;
using System.Collections.Generic;
using System.Reflection;
using PortalBuilder.Model;

namespace PortalBuilder.Actions
{
    /// <summary>
    /// IActionManager extension.
    /// Please use it via oXActionManager.Manager.
    /// </summary>
    public interface IActionManager
    {
        /// <summary>
        /// Returns list of all action names supported by specified type of portal page.
        /// </summary>
        /// <param name="page">IPortalPage type that to get actions for.</param>
        /// <returns>List of action names.</returns>
        List<string> GetSupportedActions(IPortalPage page);

        /// <summary>
        /// Create a instance of the action defined in the specified action name. 
        /// </summary>
        /// <param name="actionName">Action name.</param>
        /// <returns>Instance of IAction.</returns>
        IAction CreateIntsance(string actionName);

        /// <summary>
        /// Get Type of IActionConfiguration that corresponds to specified action.
        /// </summary>
        /// <param name="actionName">Action name.</param>
        /// <returns>Type of configuration class.</returns>
        Type GetActionConfigType(string actionName);

        /// <summary>
        /// Adds new assembly that should be scanned for actions.
        /// You should be familiar with use of Assembly class before using this member of IActionManager.
        /// </summary>
        /// <param name="asm">New Assembly.</param>
        void AddActions(Assembly asm);
    }
}

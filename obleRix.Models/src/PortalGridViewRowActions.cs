/*
 * Adds to a grid a list of row actions, created empty with each instance, so callers can add to
 * RowActions at once; the setter replaces the whole list, including with null.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A grid whose rows carry actions that start transitions.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class PortalGridViewRowActions : PortalGridView, IPortalGridViewRowActions
    {
        protected List<IPortalGridViewRowAction> m_RowActions = new List<IPortalGridViewRowAction>();

        public PortalGridViewRowActions()
        {
        }

        public List<IPortalGridViewRowAction> RowActions
        {
            get { return m_RowActions; }
            set { m_RowActions = value; }
        }
    }
}

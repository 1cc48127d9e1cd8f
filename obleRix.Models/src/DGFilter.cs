/*
 * Keeps a filter's name, the name of its data group and its per-role items. It holds settings only
 * and applies nothing itself.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Filters the rows of a data group by role.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class DGFilter : CPortalControl, IDGFilter
    {
        protected DGFilterItemCollection m_Filter = new DGFilterItemCollection();
        protected string m_FilterName = string.Empty;
        protected string m_DataGroup = string.Empty;

        public DGFilter()
        {
        }

        /// <summary>
        /// Read-only property: the list starts empty and is changed in place, never replaced.
        /// </summary>
        public DGFilterItemCollection Filter
        {
            get { return m_Filter; }
        }

        public string FilterName
        {
            get { return m_FilterName; }
            set { m_FilterName = value; }
        }

        public string DataGroup
        {
            get { return m_DataGroup; }
            set { m_DataGroup = value; }
        }
    }
}

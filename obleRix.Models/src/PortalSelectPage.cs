using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A page that shows and edits a selected row of its data group.
    /// </summary>
    [Serializable]
    public class PortalSelectPage : PortalPage, IPortalSelectPage
    {
        protected string m_DataGroup = string.Empty;

        public PortalSelectPage()
        {
        }

        public string DataGroup
        {
            get { return m_DataGroup; }
            set { m_DataGroup = value; }
        }

        /// <summary>
        /// The selected row.
        /// </summary>
        public IDGRow GetRow()
        {
            return m_SelectedRow;
        }
    }
}

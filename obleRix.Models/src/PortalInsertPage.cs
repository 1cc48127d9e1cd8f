using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A page that inserts a row into its data group.
    /// </summary>
    [Serializable]
    public class PortalInsertPage : PortalPage, IPortalInsertPage
    {
        protected string m_DataGroup = string.Empty;

        public PortalInsertPage()
        {
        }

        public string DataGroup
        {
            get { return m_DataGroup; }
            set { m_DataGroup = value; }
        }

        /// <summary>
        /// The row the page fills in.
        /// </summary>
        public DGrow GetRow()
        {
            return m_SelectedRow as DGrow;
        }
    }
}

using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A list that shows the value of its bound column among its items.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CViewListBox : CViewControl, IViewListBox
    {
        protected object m_Items = null;
        protected object m_SelectedItem = null;

        public CViewListBox()
        {
        }

        public object Items
        {
            get { return m_Items; }
            set { m_Items = value; }
        }

        public object SelectedItem
        {
            get { return m_SelectedItem; }
            set { m_SelectedItem = value; }
        }
    }
}

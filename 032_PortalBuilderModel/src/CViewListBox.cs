using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A list that shows the value of its bound column among its items.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CViewListBox : CDataBindControl, IViewListBox
    {
        protected bool m_IsBind = false;
        protected string m_SourceDataGroup = string.Empty;
        protected string m_SourceValueColumn = string.Empty;
        protected string m_SourceTextColumn = string.Empty;
        protected string m_SourceDataColumn = string.Empty;
        protected object m_Items = null;
        protected object m_SelectedItem = null;

        public CViewListBox()
        {
        }

        public bool IsBind
        {
            get { return m_IsBind; }
            set { m_IsBind = value; }
        }

        public string SourceDataGroup
        {
            get { return m_SourceDataGroup; }
            set { m_SourceDataGroup = value; }
        }

        public string SourceValueColumn
        {
            get { return m_SourceValueColumn; }
            set { m_SourceValueColumn = value; }
        }

        public string SourceTextColumn
        {
            get { return m_SourceTextColumn; }
            set { m_SourceTextColumn = value; }
        }

        public string SourceDataColumn
        {
            get { return m_SourceDataColumn; }
            set { m_SourceDataColumn = value; }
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

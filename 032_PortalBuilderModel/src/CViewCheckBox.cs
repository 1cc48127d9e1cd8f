using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A check box that shows a yes/no column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CViewCheckBox : CDataBindControl, IViewCheckBox
    {
        protected bool m_IsBind = false;
        protected string m_SourceDataGroup = string.Empty;
        protected string m_SourceValueColumn = string.Empty;
        protected string m_SourceTextColumn = string.Empty;
        protected string m_SourceDataColumn = string.Empty;
        protected bool m_Checked = false;

        public CViewCheckBox()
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

        public bool Checked
        {
            get { return m_Checked; }
            set { m_Checked = value; }
        }
    }
}

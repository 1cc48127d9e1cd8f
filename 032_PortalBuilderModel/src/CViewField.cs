using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A field that shows the value of its bound column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CViewField : CDataBindControl, IViewField
    {
        protected bool m_IsBind = false;
        protected string m_SourceDataGroup = string.Empty;
        protected string m_SourceValueColumn = string.Empty;
        protected string m_SourceTextColumn = string.Empty;
        protected string m_SourceDataColumn = string.Empty;

        public CViewField()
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
    }
}

using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A grid column that shows, for the value of its column, the text of the matching row of
    /// another data group.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class PBStringSourceGridColumn : CGridCollumn
    {
        protected string m_SourceDataGroup = string.Empty;
        protected string m_SourceValueColumn = string.Empty;
        protected string m_SourceTextColumn = string.Empty;

        public PBStringSourceGridColumn()
        {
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
    }
}

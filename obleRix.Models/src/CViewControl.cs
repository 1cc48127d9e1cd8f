/*
 * Serves as the base for the view controls and holds the binding settings: whether the control is
 * bound, plus the names of a source data group and its value, text and data columns. Values are
 * stored as given, with no checks, and the controls derived from it add only their own value
 * fields.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Base of the controls that show the value of their bound column.
    /// </summary>
    [Serializable]
    public class CViewControl : CDataBindControl, IViewControl
    {
        protected bool m_IsBind = false;
        /// <summary>
        /// All four names start empty rather than null, so they can be compared or joined without a
        /// null check.
        /// </summary>
        protected string m_SourceDataGroup = string.Empty;
        protected string m_SourceValueColumn = string.Empty;
        protected string m_SourceTextColumn = string.Empty;
        protected string m_SourceDataColumn = string.Empty;

        public CViewControl()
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

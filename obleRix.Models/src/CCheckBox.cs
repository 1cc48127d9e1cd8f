using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A check box that edits a yes/no column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CCheckBox : CEditControl, ICheckBox
    {
        protected bool m_Checked = false;

        public CCheckBox()
        {
        }

        public bool Checked
        {
            get { return m_Checked; }
            set { m_Checked = value; }
        }
    }
}

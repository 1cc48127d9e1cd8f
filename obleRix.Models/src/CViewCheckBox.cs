using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A check box that shows a yes/no column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CViewCheckBox : CViewControl, IViewCheckBox
    {
        protected bool m_Checked = false;

        public CViewCheckBox()
        {
        }

        public bool Checked
        {
            get { return m_Checked; }
            set { m_Checked = value; }
        }
    }
}

using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A button that asks the user to confirm before it starts its transition.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CButtonConfrim : CButton, IButtonConfirm
    {
        protected string m_ConfirmMsg = string.Empty;
        protected string m_STR_ID_Confrim = string.Empty;

        public CButtonConfrim()
        {
        }

        public string ConfirmMsg
        {
            get { return m_ConfirmMsg; }
            set { m_ConfirmMsg = value; }
        }

        public string STR_ID_Confrim
        {
            get { return m_STR_ID_Confrim; }
            set { m_STR_ID_Confrim = value; }
        }
    }
}

/*
 * Extends the row action with a confirmation message and a second string identifier, both plain
 * pass-through properties that start empty, while the inherited process, transition, node, text
 * and STR_ID stay as they are.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A row action that asks the user to confirm first.
    /// </summary>
    [Serializable]
    public class PortalGridViewRowActionConfirm : PortalGridViewRowAction, IPortalGridViewRowActionConfirm
    {
        protected string m_ConfirmMsg = string.Empty;
        protected string m_STR_ID_Confrim = string.Empty;

        public PortalGridViewRowActionConfirm()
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

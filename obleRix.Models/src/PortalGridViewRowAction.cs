/*
 * Holds the settings of one grid-row action as plain string properties over protected fields, with
 * no logic of its own. PortalGridViewRowActionConfirm extends it, and PortalGridViewRowActions
 * keeps a list of such actions. Every field starts as an empty string, so a new action returns no
 * null until a caller assigns one.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// An action on a grid row: the transition of a process it starts.
    /// </summary>
    [Serializable]
    public class PortalGridViewRowAction : CBaseModel, IPortalGridViewRowAction
    {
        /// <summary>
        /// The fields are protected, so subclasses such as the confirm action can read and set them
        /// directly.
        /// </summary>
        protected string m_Process = string.Empty;
        protected string m_Transition = string.Empty;
        protected string m_Node = string.Empty;
        protected string m_Text = string.Empty;
        protected string m_STR_ID = string.Empty;

        public PortalGridViewRowAction()
        {
        }

        public string Process
        {
            get { return m_Process; }
            set { m_Process = value; }
        }

        public string Transition
        {
            get { return m_Transition; }
            set { m_Transition = value; }
        }

        public string Node
        {
            get { return m_Node; }
            set { m_Node = value; }
        }

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public string STR_ID
        {
            get { return m_STR_ID; }
            set { m_STR_ID = value; }
        }
    }
}

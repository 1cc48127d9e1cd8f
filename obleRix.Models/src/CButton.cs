using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A button that starts a transition of a process when it is pressed; the process, node and
    /// transition are named by string.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CButton : CPortalControl, IButton
    {
        protected string m_Process = string.Empty;
        protected string m_Transition = string.Empty;
        protected string m_Node = string.Empty;

        public CButton()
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

        /// <summary>
        /// The page designer keeps no running processes; the runtime button starts the transition.
        /// </summary>
        public virtual void StartTransition()
        {
        }
    }
}

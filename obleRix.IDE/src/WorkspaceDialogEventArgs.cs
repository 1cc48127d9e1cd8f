/*
 * Cancelable event data that also reports which workspace dialog button was involved. The starting
 * Cancel value comes from the constructor, and handlers may change it.
 */
namespace PortalBuilder.IDE
{
    public class WorkspaceDialogEventArgs : System.ComponentModel.CancelEventArgs 
    {    
        private WorkspaceDialogButtons m_Button;

        public WorkspaceDialogEventArgs(bool cancel, WorkspaceDialogButtons button)
            :base (cancel)
        {
            m_Button = button;
        }

        public WorkspaceDialogButtons Button
        {
            get { return m_Button; }
        }
    }
}

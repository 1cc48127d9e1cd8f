/*
 * Wraps a window content in a dockable document form and relays its title changes, selection and
 * closing as events. The constructor links the content back to this window and docks its control
 * to fill the form. On closing, WindowClosing listeners and then the content's CloseContent may
 * cancel, unless CloseWindow forced the close.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
    /// <summary>
    /// Document window hosting a window content. Closing it asks the WindowClosing listeners and
    /// the content first, unless the close is forced.
    /// </summary>
    public class WorkspaceWidow : DockContent, IWorkspaceWindow
    {
        private IWindowContent m_WindowContent = null;
        /// <summary>
        /// Set only for the duration of Close in CloseWindow, so a forced close does not carry over
        /// to a later close started from the UI.
        /// </summary>
        private bool m_Force = false;

        public event EventHandler TitleChanged;
        public event CancelEventHandler WindowClosing;
        public event EventHandler WindowClosed;
        public event EventHandler WindowSelected;
        public event EventHandler WindowDeselected;

        public WorkspaceWidow(IWindowContent windowContent)
        {
            m_WindowContent = windowContent;
            m_WindowContent.WorkspaceWindow = this;
            m_WindowContent.Control.Dock = DockStyle.Fill;
            Controls.Add(m_WindowContent.Control);
        }

        public string Title
        {
            get { return Text; }
            set
            {
                Text = value;
                if (TitleChanged != null)
                    TitleChanged(this, EventArgs.Empty);
            }
        }

        public IWindowContent WindowContent
        {
            get { return m_WindowContent; }
        }

        /// <summary>
        /// True when the window closed.
        /// </summary>
        public bool CloseWindow(bool force)
        {
            m_Force = force;
            Close();
            m_Force = false;
            // Close disposes a non-modal form when closing goes ahead, so IsDisposed tells whether
            // the window closed or the close was cancelled.
            return IsDisposed;
        }

        public void SelectWindow()
        {
            Show();
        }

        public void OnWindowSelected(EventArgs e)
        {
            if (WindowSelected != null)
                WindowSelected(this, e);
        }

        public void OnWindowDeselected(EventArgs e)
        {
            if (WindowDeselected != null)
                WindowDeselected(this, e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The base call raises FormClosing handlers first. If one cancelled, or the close is
            // forced, neither WindowClosing listeners nor the content are asked.
            if (e.Cancel || m_Force)
                return;
            if (WindowClosing != null)
                WindowClosing(this, e);
            // The content is asked only when no listener cancelled, and a false answer keeps the
            // window open.
            if (!e.Cancel && !m_WindowContent.CloseContent())
                e.Cancel = true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (WindowClosed != null)
                WindowClosed(this, EventArgs.Empty);
        }
    }
}

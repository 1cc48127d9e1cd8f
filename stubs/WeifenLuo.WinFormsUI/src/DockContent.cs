// A small stand-in for the docking library (WeifenLuo.WinFormsUI) the workspace was written against,
// on plain WinForms: the form that a DockPanel shows as a document tab or a pad.
using System;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI
{
    /// <summary>
    /// A form shown inside a DockPanel. Closing it raises FormClosing and FormClosed as for any
    /// form (FormClosing can cancel) and then disposes it; with HideOnClose it is only hidden.
    /// </summary>
    public class DockContent : Form, IDockContent
    {
        private DockContentHandler m_DockHandler = null;
        private string m_TabText = null;

        public DockContent()
        {
            m_DockHandler = new DockContentHandler(this);
        }

        public DockContentHandler DockHandler
        {
            get
            {
                return m_DockHandler;
            }
        }

        /// <summary>
        /// True while the content is not shown in a panel.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return m_DockHandler.IsHidden;
            }
        }

        /// <summary>
        /// Text of the content's tab; the form's Text when empty.
        /// </summary>
        public string TabText
        {
            get
            {
                return m_TabText;
            }
            set
            {
                m_TabText = value;
                m_DockHandler.RefreshTabText();
            }
        }

        /// <summary>
        /// Shows the content in the panel: at its dock state if it was there before, else as a document.
        /// </summary>
        public void Show(DockPanel dockPanel)
        {
            if (m_DockHandler.DockPanel == dockPanel)
                Show(dockPanel, m_DockHandler.DockState);
            else
                Show(dockPanel, DockState.Document);
        }

        public void Show(DockPanel dockPanel, DockState dockState)
        {
            if (dockPanel == null)
                throw new ArgumentNullException("dockPanel");
            dockPanel.ShowContent(m_DockHandler, dockState);
        }

        /// <summary>
        /// Shows the content again where it was docked and activates it.
        /// </summary>
        public new void Show()
        {
            m_DockHandler.Show();
        }

        /// <summary>
        /// Closes the content (hides it when HideOnClose is set).
        /// </summary>
        public new void Close()
        {
            m_DockHandler.Close();
        }

        /// <summary>
        /// The string a saved layout stores for this content.
        /// </summary>
        protected virtual string GetPersistString()
        {
            return GetType().ToString();
        }

        internal string PersistString
        {
            get
            {
                return GetPersistString();
            }
        }

        internal void CloseContent()
        {
            if (m_DockHandler.DockPanel == null)
            {
                base.Close();
                return;
            }
            FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            OnFormClosing(closing);
            if (closing.Cancel)
                return;
            OnFormClosed(new FormClosedEventArgs(CloseReason.UserClosing));
            if (!IsDisposed)
                Dispose();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The form's constructor may set Text before this class has its handler.
            if (m_DockHandler != null)
                m_DockHandler.RefreshTabText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_DockHandler != null && m_DockHandler.DockPanel != null)
                m_DockHandler.DockPanel.RemoveContent(m_DockHandler);
            base.Dispose(disposing);
        }
    }
}

// A small stand-in for the docking library (WeifenLuo.WinFormsUI) the workspace was written against,
// on plain WinForms: the docking state of one content.
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI
{
    /// <summary>
    /// Holds where a content is docked (panel, dock state, hidden or not) and the tab page that
    /// shows it. The panel does the moving; the content reaches it through this handler.
    /// </summary>
    public class DockContentHandler
    {
        private DockContent m_Content = null;
        private DockPanel m_DockPanel = null;
        private DockState m_DockState = DockState.Document;
        private bool m_IsHidden = true;
        private bool m_HideOnClose = false;
        private TabPage m_TabPage = null;

        internal DockContentHandler(DockContent content)
        {
            m_Content = content;
        }

        /// <summary>
        /// When true, closing the content hides it instead of disposing it.
        /// </summary>
        public bool HideOnClose
        {
            get
            {
                return m_HideOnClose;
            }
            set
            {
                m_HideOnClose = value;
            }
        }

        /// <summary>
        /// Shows the content again at its dock state and activates it. A content that was never
        /// docked shows as a form of its own.
        /// </summary>
        public void Show()
        {
            if (m_DockPanel != null)
                m_DockPanel.ShowContent(this, m_DockState);
            else
                m_Content.Visible = true;
        }

        /// <summary>
        /// Takes the content off its panel; it keeps its dock state and can be shown again.
        /// </summary>
        public void Hide()
        {
            if (m_DockPanel != null)
                m_DockPanel.HideContent(this);
        }

        internal void Close()
        {
            if (m_DockPanel != null && m_HideOnClose)
                Hide();
            else
                m_Content.CloseContent();
        }

        internal DockContent Content
        {
            get
            {
                return m_Content;
            }
        }

        internal DockPanel DockPanel
        {
            get
            {
                return m_DockPanel;
            }
            set
            {
                m_DockPanel = value;
            }
        }

        internal DockState DockState
        {
            get
            {
                return m_DockState;
            }
            set
            {
                m_DockState = value;
            }
        }

        internal bool IsHidden
        {
            get
            {
                return m_IsHidden;
            }
            set
            {
                m_IsHidden = value;
            }
        }

        internal TabPage TabPage
        {
            get
            {
                return m_TabPage;
            }
            set
            {
                m_TabPage = value;
            }
        }

        /// <summary>
        /// Puts the content's tab text (or its caption when it has none) on its tab.
        /// </summary>
        internal void RefreshTabText()
        {
            if (m_TabPage == null)
                return;
            string text = m_Content.TabText;
            if (string.IsNullOrEmpty(text))
                text = m_Content.Text;
            m_TabPage.Text = text;
        }
    }
}

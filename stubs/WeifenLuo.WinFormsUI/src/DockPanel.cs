// A small stand-in for the docking library (WeifenLuo.WinFormsUI) the workspace was written against,
// on plain WinForms: the panel that shows documents as tabs and pads on its sides.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace WeifenLuo.WinFormsUI
{
    /// <summary>
    /// Documents are tabs of a TabControl in the middle; pads are tabs of TabControls docked left,
    /// right and bottom, each with a splitter and shown only while it holds a visible pad.
    /// A click on a tab or into a content activates it; a right click on a tab offers Close,
    /// a middle click closes the tab.
    /// The layout (which content at which dock state, hidden or not) is saved to and loaded from XML.
    /// </summary>
    public class DockPanel : Panel
    {
        private List<DockContentHandler> m_Contents = new List<DockContentHandler>();
        private TabControl m_DocumentTabs = null;
        private TabControl m_LeftTabs = null;
        private TabControl m_RightTabs = null;
        private TabControl m_BottomTabs = null;
        private Splitter m_LeftSplitter = null;
        private Splitter m_RightSplitter = null;
        private Splitter m_BottomSplitter = null;
        private ContextMenuStrip m_TabMenu = null;
        private IDockContent m_MenuContent = null;
        private IDockContent m_ActiveDocument = null;
        private IDockContent m_ActiveContent = null;
        private IDockContent m_ActiveAutoHideContent = null;
        private DocumentStyles m_DocumentStyle = DocumentStyles.DockingWindow;
        private bool m_Updating = false;
        private bool m_Disposing = false;
        private ClickFilter m_ClickFilter = null;

        public event EventHandler ActiveDocumentChanged;
        public event EventHandler ActiveContentChanged;

        public DockPanel()
        {
            m_DocumentTabs = CreateTabs(DockStyle.Fill);
            m_BottomSplitter = CreateSplitter(DockStyle.Bottom);
            m_BottomTabs = CreateTabs(DockStyle.Bottom);
            m_RightSplitter = CreateSplitter(DockStyle.Right);
            m_RightTabs = CreateTabs(DockStyle.Right);
            m_LeftSplitter = CreateSplitter(DockStyle.Left);
            m_LeftTabs = CreateTabs(DockStyle.Left);
            m_LeftTabs.Width = 200;
            m_RightTabs.Width = 200;
            m_BottomTabs.Height = 150;

            m_TabMenu = new ContextMenuStrip();
            m_TabMenu.Items.Add("Close", null, new EventHandler(TabMenuClose_Click));
            m_ClickFilter = new ClickFilter(this);
            UpdateAreas();
        }

        #region Properties

        /// <summary>
        /// The selected document tab, or null.
        /// </summary>
        public IDockContent ActiveDocument
        {
            get
            {
                return m_ActiveDocument;
            }
        }

        /// <summary>
        /// The content last activated (shown, its tab selected, or clicked into), document or pad, or null.
        /// </summary>
        public IDockContent ActiveContent
        {
            get
            {
                return m_ActiveContent;
            }
        }

        /// <summary>
        /// Auto-hide states simply dock here; setting a content shows and activates it.
        /// </summary>
        public IDockContent ActiveAutoHideContent
        {
            get
            {
                return m_ActiveAutoHideContent;
            }
            set
            {
                m_ActiveAutoHideContent = value;
                if (value != null && value.DockHandler.DockPanel == this)
                    value.DockHandler.Show();
            }
        }

        /// <summary>
        /// Kept for the callers; documents are always tabs.
        /// </summary>
        public DocumentStyles DocumentStyle
        {
            get
            {
                return m_DocumentStyle;
            }
            set
            {
                m_DocumentStyle = value;
            }
        }

        #endregion

        #region Layout XML

        /// <summary>
        /// Writes every content of the panel, in tab order, with its persist string, dock state,
        /// whether it is hidden, selected in its tabs or the active content, and the side sizes.
        /// </summary>
        public void SaveAsXml(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartElement("DockPanel");
                writer.WriteAttributeString("LeftWidth", m_LeftTabs.Width.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("RightWidth", m_RightTabs.Width.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("BottomHeight", m_BottomTabs.Height.ToString(CultureInfo.InvariantCulture));
                List<DockContentHandler> ordered = new List<DockContentHandler>();
                foreach (TabControl tabs in new TabControl[] { m_DocumentTabs, m_LeftTabs, m_RightTabs, m_BottomTabs })
                    foreach (TabPage page in tabs.TabPages)
                        ordered.Add(((IDockContent)page.Tag).DockHandler);
                foreach (DockContentHandler handler in m_Contents)
                    if (!ordered.Contains(handler))
                        ordered.Add(handler);
                foreach (DockContentHandler handler in ordered)
                {
                    writer.WriteStartElement("Content");
                    writer.WriteAttributeString("PersistString", handler.Content.PersistString);
                    writer.WriteAttributeString("DockState", handler.DockState.ToString());
                    writer.WriteAttributeString("IsHidden", handler.IsHidden ? "true" : "false");
                    bool selected = !handler.IsHidden && GetSelected(GetTabs(handler.DockState)) == handler.Content;
                    writer.WriteAttributeString("IsSelected", selected ? "true" : "false");
                    writer.WriteAttributeString("IsActive", handler.Content == m_ActiveContent ? "true" : "false");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads a layout written by SaveAsXml. Each persist string is handed to deserializeContent;
        /// the content it returns is put at its saved dock state, hidden or shown (null: left out).
        /// </summary>
        public void LoadFromXml(string fileName, DeserializeDockContent deserializeContent)
        {
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            XmlElement root = document.DocumentElement;
            if (root.Name != "DockPanel")
                throw new XmlException("Not a dock layout: " + fileName);
            SetSize(m_LeftTabs, root.GetAttribute("LeftWidth"), true);
            SetSize(m_RightTabs, root.GetAttribute("RightWidth"), true);
            SetSize(m_BottomTabs, root.GetAttribute("BottomHeight"), false);

            List<IDockContent> selected = new List<IDockContent>();
            IDockContent active = null;
            m_Updating = true;
            try
            {
                foreach (XmlElement node in root.SelectNodes("Content"))
                {
                    IDockContent content = deserializeContent(node.GetAttribute("PersistString"));
                    if (content == null)
                        continue;
                    DockState dockState = DockState.DockRight;
                    if (Enum.IsDefined(typeof(DockState), node.GetAttribute("DockState")))
                        dockState = (DockState)Enum.Parse(typeof(DockState), node.GetAttribute("DockState"));
                    bool hidden = node.GetAttribute("IsHidden") == "true";
                    Place(content.DockHandler, dockState, hidden);
                    if (!hidden && node.GetAttribute("IsSelected") == "true")
                        selected.Add(content);
                    if (!hidden && node.GetAttribute("IsActive") == "true")
                        active = content;
                }
                foreach (IDockContent content in selected)
                    GetTabs(content.DockHandler.DockState).SelectedTab = content.DockHandler.TabPage;
            }
            finally
            {
                m_Updating = false;
            }
            UpdateActive(active);
        }

        private static void SetSize(Control control, string value, bool width)
        {
            int size;
            if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out size) || size <= 0)
                return;
            if (width)
                control.Width = size;
            else
                control.Height = size;
        }

        #endregion

        #region Showing, hiding and removing contents

        internal void ShowContent(DockContentHandler handler, DockState dockState)
        {
            m_Updating = true;
            try
            {
                Place(handler, dockState, false);
                GetTabs(dockState).SelectedTab = handler.TabPage;
            }
            finally
            {
                m_Updating = false;
            }
            // As in a window system, the activation arrives through the message loop, after the
            // caller has finished setting up what it showed.
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)delegate { UpdateActive(handler.Content); });
            else
                UpdateActive(handler.Content);
            if (!handler.Content.ContainsFocus)
                handler.Content.SelectNextControl(null, true, true, true, false);
        }

        internal void HideContent(DockContentHandler handler)
        {
            if (handler.IsHidden)
                return;
            m_Updating = true;
            try
            {
                Place(handler, handler.DockState, true);
            }
            finally
            {
                m_Updating = false;
            }
            UpdateActive(null);
        }

        internal void RemoveContent(DockContentHandler handler)
        {
            handler.DockPanel = null;
            handler.IsHidden = true;
            m_Contents.Remove(handler);
            if (m_ActiveAutoHideContent == handler.Content)
                m_ActiveAutoHideContent = null;
            TabPage page = handler.TabPage;
            handler.TabPage = null;
            if (m_Disposing || page == null)
                return;
            m_Updating = true;
            try
            {
                TabControl tabs = page.Parent as TabControl;
                if (tabs != null)
                    RemovePage(tabs, page);
                page.Controls.Remove(handler.Content);
                page.Dispose();
                UpdateAreas();
            }
            finally
            {
                m_Updating = false;
            }
            UpdateActive(null);
        }

        /// <summary>
        /// Takes the content into the panel (once), moves its tab to the tabs of the dock state,
        /// or takes the tab off when hidden.
        /// </summary>
        private void Place(DockContentHandler handler, DockState dockState, bool hidden)
        {
            if (handler.DockPanel != this)
            {
                if (handler.DockPanel != null)
                    handler.DockPanel.RemoveContent(handler);
                DockContent content = handler.Content;
                TabPage page = new TabPage();
                page.Tag = content;
                content.TopLevel = false;
                content.FormBorderStyle = FormBorderStyle.None;
                content.Dock = DockStyle.Fill;
                page.Controls.Add(content);
                content.Visible = true;
                handler.TabPage = page;
                handler.DockPanel = this;
                handler.RefreshTabText();
                m_Contents.Add(handler);
            }
            TabControl current = handler.TabPage.Parent as TabControl;
            TabControl target = hidden ? null : GetTabs(dockState);
            if (current != target)
            {
                if (current != null)
                    RemovePage(current, handler.TabPage);
                if (target != null)
                    target.TabPages.Add(handler.TabPage);
            }
            handler.DockState = dockState;
            handler.IsHidden = hidden;
            UpdateAreas();
        }

        private TabControl GetTabs(DockState dockState)
        {
            switch (dockState)
            {
                case DockState.DockLeft:
                    return m_LeftTabs;
                case DockState.DockRight:
                    return m_RightTabs;
                case DockState.DockBottomAutoHide:
                    return m_BottomTabs;
                default:
                    return m_DocumentTabs;
            }
        }

        /// <summary>
        /// A side and its splitter show only while the side has a tab.
        /// </summary>
        private void UpdateAreas()
        {
            m_LeftTabs.Visible = m_LeftSplitter.Visible = m_LeftTabs.TabPages.Count > 0;
            m_RightTabs.Visible = m_RightSplitter.Visible = m_RightTabs.TabPages.Count > 0;
            m_BottomTabs.Visible = m_BottomSplitter.Visible = m_BottomTabs.TabPages.Count > 0;
        }

        #endregion

        #region Active document and content

        /// <summary>
        /// Mono's tab control repaints the selected tab while that tab is being removed and fails,
        /// so another tab, or none, is selected first.
        /// </summary>
        private static void RemovePage(TabControl tabs, TabPage page)
        {
            int index = tabs.TabPages.IndexOf(page);
            if (index == tabs.SelectedIndex)
                tabs.SelectedIndex = tabs.TabCount == 1 ? -1 : index > 0 ? index - 1 : 1;
            tabs.TabPages.Remove(page);
        }

        /// <summary>
        /// Takes the active document from the document tabs and makes activated the active content;
        /// with none, an active content that is gone or hidden gives way to the active document.
        /// Raises the change events.
        /// </summary>
        private void UpdateActive(IDockContent activated)
        {
            IDockContent document = GetSelected(m_DocumentTabs);
            if (document != m_ActiveDocument)
            {
                m_ActiveDocument = document;
                if (ActiveDocumentChanged != null)
                    ActiveDocumentChanged(this, EventArgs.Empty);
            }

            IDockContent content = activated;
            if (content == null)
            {
                content = m_ActiveContent;
                if (content != null && (content.DockHandler.DockPanel != this || content.DockHandler.IsHidden))
                    content = m_ActiveDocument;
            }
            if (content != m_ActiveContent)
            {
                m_ActiveContent = content;
                if (ActiveContentChanged != null)
                    ActiveContentChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The content of the selected tab; Mono keeps a selected index after the last tab is removed.
        /// </summary>
        private IDockContent GetSelected(TabControl tabs)
        {
            if (tabs.TabCount == 0 || tabs.SelectedTab == null)
                return null;
            return (IDockContent)tabs.SelectedTab.Tag;
        }

        #endregion

        #region Tabs

        private TabControl CreateTabs(DockStyle dock)
        {
            TabControl tabs = new TabControl();
            tabs.Dock = dock;
            tabs.SelectedIndexChanged += new EventHandler(Tabs_SelectedIndexChanged);
            tabs.MouseUp += new MouseEventHandler(Tabs_MouseUp);
            Controls.Add(tabs);
            return tabs;
        }

        private Splitter CreateSplitter(DockStyle dock)
        {
            Splitter splitter = new Splitter();
            splitter.Dock = dock;
            Controls.Add(splitter);
            return splitter;
        }

        private void Tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Updating)
                return;
            IDockContent content = GetSelected((TabControl)sender);
            if (content != null || sender == m_DocumentTabs)
                UpdateActive(content);
        }

        private void Tabs_MouseUp(object sender, MouseEventArgs e)
        {
            TabControl tabs = (TabControl)sender;
            IDockContent content = null;
            for (int i = 0; i < tabs.TabCount; i++)
            {
                if (tabs.GetTabRect(i).Contains(e.Location))
                    content = (IDockContent)tabs.TabPages[i].Tag;
            }
            if (content == null)
                return;
            if (e.Button == MouseButtons.Left)
            {
                UpdateActive(content);
            }
            else if (e.Button == MouseButtons.Middle)
            {
                content.DockHandler.Close();
            }
            else if (e.Button == MouseButtons.Right)
            {
                m_MenuContent = content;
                m_TabMenu.Show(tabs, e.Location);
            }
        }

        private void TabMenuClose_Click(object sender, EventArgs e)
        {
            IDockContent content = m_MenuContent;
            m_MenuContent = null;
            if (content != null && content.DockHandler.DockPanel == this)
                content.DockHandler.Close();
        }

        /// <summary>
        /// A mouse click inside a content makes it the active content. Mono raises no Enter
        /// events for forms inside forms, so the click is taken from the message loop.
        /// </summary>
        private class ClickFilter : IMessageFilter
        {
            private const int WM_LBUTTONDOWN = 0x201;
            private const int WM_RBUTTONDOWN = 0x204;
            private const int WM_MBUTTONDOWN = 0x207;
            private DockPanel m_DockPanel = null;

            public ClickFilter(DockPanel dockPanel)
            {
                m_DockPanel = dockPanel;
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_LBUTTONDOWN && m.Msg != WM_RBUTTONDOWN && m.Msg != WM_MBUTTONDOWN)
                    return false;
                for (Control control = Control.FromHandle(m.HWnd); control != null && control != m_DockPanel; control = control.Parent)
                {
                    IDockContent content = control.Tag as IDockContent;
                    if (control is TabPage && content != null && content.DockHandler.DockPanel == m_DockPanel)
                    {
                        m_DockPanel.UpdateActive(content);
                        break;
                    }
                }
                return false;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Application.AddMessageFilter(m_ClickFilter);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Application.RemoveMessageFilter(m_ClickFilter);
            base.OnHandleDestroyed(e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && !m_Disposing)
            {
                m_Disposing = true;
                // Hidden contents are on no tab control, so they are disposed here.
                foreach (DockContentHandler handler in m_Contents.ToArray())
                {
                    if (handler.IsHidden && handler.TabPage != null)
                        handler.TabPage.Dispose();
                }
                m_TabMenu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * The pages pad: hosts the PagesTreeView and answers the IPagesPad calls of the pad's menus by
 * working on the tree and the portal's pages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.Model;

namespace PortalBuilder.PagesPad
{
    public class ucPagesPad : UserControl, IPagesPad
    {
        private PagesTreeView m_PagesTree = new PagesTreeView();
        private string m_Title = cydeNex.Language.GetString("STR_PAGES");
        private Bitmap m_Icon = Properties.Resources.PagesPad;

        public ucPagesPad()
        {
            Dock = DockStyle.Fill;
            m_PagesTree.Dock = DockStyle.Fill;
            Controls.Add(m_PagesTree);
        }

        #region IPagesPad Members

        /// <summary>
        /// The portal's pages; the portal's page model owns its collection, so it is not replaced.
        /// </summary>
        public PortalPageCollection Pages
        {
            get { return oXPortalManager.Manager.Portal.PageControlModel.Pages; }
            set { }
        }

        public IPortalPage SelectedPage
        {
            get { return m_PagesTree.SelectedPage; }
            set { m_PagesTree.SelectedNode = m_PagesTree.GetNodeByPage((oXTreeNode)m_PagesTree.RootNode, value); }
        }

        public void DeletePage(IPortalPage page)
        {
            m_PagesTree.DeletePage(page);
        }

        public void RenamePage(IPortalPage page)
        {
            SelectedPage = page;
            if (m_PagesTree.SelectedNode != null)
                m_PagesTree.SelectedNode.BeginEdit();
        }

        public new void Refresh()
        {
            m_PagesTree.Refresh();
        }

        /// <summary>
        /// Brings forward the designer that shows the selected page, or opens one for it, as the
        /// page list's entries do.
        /// </summary>
        public void OpenSelectedPage()
        {
            if (SelectedPage != null)
                new OpenPage(SelectedPage).Run();
        }

        public void AddDirectory(object ParentNode, string Name)
        {
            m_PagesTree.AddDirectory((oXTreeNode)ParentNode, Name);
        }

        public void DeleteDirectory(object Node)
        {
            m_PagesTree.DeleteDirectory((oXTreeNode)Node);
        }

        public void RenameDirectory(object Node)
        {
            ((TreeNode)Node).BeginEdit();
        }

        #endregion

        #region IPadContent Members

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public Bitmap Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        public Control Control
        {
            get { return this; }
        }

        public void RedrawContent()
        {
            m_PagesTree.Invalidate();
        }

        public string PadName
        {
            get { return "PagesPad"; }
        }

        public event EventHandler TitleChanged;
        public event EventHandler IconChanged;

        #endregion

        private bool m_IsInitialize = false;

        public void Initialize()
        {
            m_PagesTree.Initialize();
            m_IsInitialize = true;
        }

        public bool IsInitialize
        {
            get { return m_IsInitialize; }
        }
    }
}

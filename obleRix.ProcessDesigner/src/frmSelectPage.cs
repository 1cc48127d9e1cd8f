/*
 * Lets the user name a process node and choose the portal page it shows, inside a host workspace
 * dialog. The constructor loads the portal's pages, fills the name, and in create mode adds a new
 * node to the process at once. Setting WorkspaceDialog hooks the closing event. On an uncancelled
 * Ok it checks the name and the page, then writes name, page and process onto the node. Any other
 * close removes a node this dialog created. The page-creation menu items add the new page to the
 * combo and press Ok on the host, so WorkspaceDialog must be set before they are used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;
using PortalBuilder.IDEServices;
using PortalBuilder.Actions;
using PortalBuilder.Base;

namespace PortalBuilder.ProcessDesigner
{
    /// <summary>
    /// Dialog body that names a process node and picks the page it shows. Opened with a null node
    /// it creates one and adds it to the process straight away, so every cancel path must remove it
    /// again.
    /// </summary>
    public class frmSelectPage : UserControl, IDialogContent
    {
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private ComboBox cmbPages;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private TextBox txtName;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton btnAddPages;
        private ToolStripMenuItem btnNewPortalPage;
        private ToolStripMenuItem btnInsertPage;
        private ToolStripMenuItem btnInsertPageByTemplate;
        private ToolStripMenuItem btnInsertPageEmpty;
        private ToolStripMenuItem btnNewSelectPage;
        private ToolStripMenuItem btnSelectPageByTemplate;
        private ToolStripMenuItem btnSelectPageEmpty;
        private ToolStripMenuItem btnPreviewPage;
        private ToolStripMenuItem btnPreviewPageByTemplate;
        /// <summary>
        /// The node being edited, or the node this dialog created. After a successful constructor
        /// it is never null.
        /// </summary>
        private IBaseModel m_ProcessNode = null;
        /// <summary>
        /// Stays null when the portal fails to load, because it is assigned only after that early
        /// return.
        /// </summary>
        private IPortalProcess m_PortalProcess = null;
        /// <summary>
        /// True only when the constructor created and added the node. Every removal path tests this
        /// so an existing node is never removed.
        /// </summary>
        private bool m_IsNewMode = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Passing a null Node means "create": a fresh node is added to PortalProcess.Nodes before
        /// the user confirms anything.
        /// </summary>
        public frmSelectPage( IPortalProcess PortalProcess, IProcessNode Node)
        {
            InitializeComponent();
            this.Text = cydeNex.Language.GetString("STR_NODE");
           
            m_ProcessNode = Node;
            // fill pages

            IPortalModelManagerService oManager = (IPortalModelManagerService)PortalServices.oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            // Sucess must be checked before Object is read. On failure the exception message is
            // shown and nothing else is set up.
            ServiceReturn<CPortal> oReturn = oManager.GetPortal();
            // On failure the constructor returns early, leaving the combo empty, the name blank
            // and no node created; the closing handler then refuses Ok.
            if(oReturn.Sucess == false)
            {
                MessageBox.Show(oReturn.Exception.Message,cydeNex.Language.GetString("STR_NODE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CPortal Portal = oReturn.Object;
            // The combo's items are the page objects themselves, and SelectedItem is later cast
            // back to IPortalPage. With no DisplayMember set, the combo shows each page's
            // ToString().
            cmbPages.Items.Clear();
            foreach (IPortalPage p in Portal.PageControlModel.Pages)
                cmbPages.Items.Add(p);
            // With an existing node the combo shows that node's page; if the page is not in the
            // list, nothing ends up selected.
            if (cmbPages.Items.Count > 0)
            {
                if (m_ProcessNode != null)
                {
                    cmbPages.SelectedItem = ((IProcessNode)m_ProcessNode).Page;
                }
                else
                {
                    // A new node starts on the first page in model order. With pages A, B and C, A
                    // is preselected.
                    cmbPages.SelectedIndex = 0;
                }
            }

            // Placing this after the early return is what makes m_PortalProcess null on a failed
            // load. The closing handler tests for exactly that.
            m_PortalProcess = PortalProcess;
            // The default name must be generated before the new node is added below, so the naming
            // service does not count the blank node.
            if(m_ProcessNode == null)
            {
                INamingService oNamingService = (INamingService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(INamingService));
                // The generated name is only a starting value. The closing handler still rejects
                // it if it clashes by the time Ok is pressed.
                txtName.Text = oNamingService.GetName(m_PortalProcess.Nodes);
            }
            else
            {
                // Keeping the current name lets the unchanged-name test in the checks skip the
                // duplicate lookup for an edit.
                txtName.Text = ((IProcessNode)m_ProcessNode).Name;
            }

            // This null test must stay after the name block; m_ProcessNode is non-null from here
            // on, so later null checks only matter if this step never ran.
            if (m_ProcessNode == null)
            {
                IGUIDService IGUIDService = (IGUIDService)PortalBuilder.PortalServices.oXPortalServices.Services.GetService(typeof(IGUIDService));
                m_ProcessNode = new ProcessNode();
                // The UMID is assigned before the node joins the process's node collection.
                m_ProcessNode.UMID = IGUIDService.GetGUID();
                m_PortalProcess.Nodes.Add((IProcessNode)m_ProcessNode);
                // Marks the node as owned by this dialog so Cancel or a non-Ok close can take it
                // back out of the process.
                m_IsNewMode = true;
            }
            // Reached only after a successful load, so on failure the menu items keep their
            // designer texts and images.
            InitializePageMenu();
        }

        /// <summary>
        /// Runs the same name and page checks as the closing handler. With no event args to cancel,
        /// a failed check simply returns and leaves the node unchanged.
        /// </summary>
        private void ribbonMenuButton1_Click(object sender, EventArgs e)
        {
            // Setup New Name
            INamingService oNamingService = (INamingService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(INamingService));
            {
                // The duplicate check is skipped when the name is unchanged, so renaming a node to
                // its own name is not flagged as a clash.
                if (m_ProcessNode == null || ((IProcessNode)m_ProcessNode).Name != txtName.Text)
                {
                    if (oNamingService.NameExists(m_PortalProcess.Nodes, txtName.Text))
                    {
                        MessageBox.Show(cydeNex.Language.GetString("STR_NODE_NAME_EXISTS"), cydeNex.Language.GetString("STR_NODE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtName.SelectAll();
                        return;
                    }
                }
            }
            // This can be null when the portal has no pages. DoesPageSupportTransitions then
            // passes, and the node's Page is set to null.
            IPortalPage oSelectedPage = (IPortalPage)cmbPages.SelectedItem;
            // The user chooses between dropping all of the node's transitions and staying in the
            // dialog; there is no middle option.
            if (!DoesPageSupportTransitions(oSelectedPage))
            {
                if (MessageBox.Show(cydeNex.Language.GetString("STR_PAGE_NOT_SUPPORTED"), cydeNex.Language.GetString("STR_NODE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    ((IProcessNode)m_ProcessNode).TransitionCollection.Clear();
                }
                else
                {
                    return;
                }
            }
            ((IProcessNode)m_ProcessNode).Name = txtName.Text;
            ((IProcessNode)m_ProcessNode).Page = (IPortalPage)cmbPages.SelectedItem;
            ((IProcessNode)m_ProcessNode).Process = m_PortalProcess;
        }

        /// <summary>
        /// Returns the edited node as well as a created one. It is null only if the constructor
        /// returned early with a null node.
        /// </summary>
        public IBaseModel CreatedNode
        {
            get
            {
                return m_ProcessNode;
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only a node created by this dialog is removed; an edited existing node is left in
            // the process untouched.
            if (m_IsNewMode)
            {
                // This is the same reference that was added in the constructor, so exactly that
                // node leaves the collection.
                m_PortalProcess.Nodes.Remove((IProcessNode)m_ProcessNode);
            }
        }

        /// <summary>
        /// True when every action in every transition of the node has a matching type in the page's
        /// supported list. A null page or node, or a node with no transitions, always passes.
        /// </summary>
        private bool DoesPageSupportTransitions(IPortalPage Page)
        {
            if (m_ProcessNode == null)
                return true;
            if (Page == null)
                return true;
            IProcessNode oNode = (IProcessNode)m_ProcessNode;
            // The names of the action kinds this page accepts. Each name is turned into an
            // instance below for comparison.
            List<string> oSupportedActions = oXActionManager.Manager.GetSupportedActions(Page);
            foreach (INodeTransition oTransition in oNode.TransitionCollection)
            {
                foreach (IAction oAction in oTransition.Actions)
                {
                    bool bSupported = false;
                    foreach (string sAction in oSupportedActions)
                    {
                        // A supported action is created per name only to read its model Type.
                        // Checking 4 actions against 10 names can create up to 40 instances.
                        IAction oSupportedAction = oXActionManager.Manager.CreateIntsance(sAction);
                        // Actions are matched by their model Type, not by name. The first match
                        // ends the inner loop. Example: with supported names X and Y, an action
                        // whose Type equals Y's passes after two instances are created.
                        if (((IBaseModel)oSupportedAction).Type == ((IBaseModel)oAction).Type)
                        {
                            bSupported = true;
                            break;
                        }
                    }
                    // A single unmatched action anywhere in any transition makes the whole page
                    // unsupported.
                    if (!bSupported)
                        return false;
                }
            }
            return true;
        }

        private void InitializePageMenu()
        { 
            // Replaces the image the designer loaded from resources with the shared New icon,
            // converted to a bitmap.
            btnAddPages.Image = Properties.Resource1.New.ToBitmap();
            btnNewPortalPage.Image = Properties.Resource1.New.ToBitmap();
            btnNewPortalPage.Text = cydeNex.Language.GetString("STR_New_Page");

            // Only the parent items get images. Their By Template and Empty children get localized
            // text only.
            btnInsertPage.Image = Properties.Resource1.Insert_Page_Blank;
            btnInsertPage.Text = cydeNex.Language.GetString("STR_New_Insert_Page");            
            btnInsertPageByTemplate.Text = cydeNex.Language.GetString("STR_By_Template");
            btnInsertPageEmpty.Text = cydeNex.Language.GetString("STR_Empty_Page");

            btnNewSelectPage.Image = Properties.Resource1.Select_Page_Blank;
            btnNewSelectPage.Text = cydeNex.Language.GetString("STR_New_Update_Page");           
            btnSelectPageByTemplate.Text = cydeNex.Language.GetString("STR_By_Template");
            btnSelectPageEmpty.Text = cydeNex.Language.GetString("STR_Empty_Page");
            
            btnPreviewPage.Image = Properties.Resource1.Preview_Page_Blank;
            btnPreviewPage.Text = cydeNex.Language.GetString("STR_New_Preview_Page");            
            btnPreviewPageByTemplate.Text = cydeNex.Language.GetString("STR_By_Template");
        }



        private void btnNewPortalPage_Click(object sender, EventArgs e)
        {
            // Uses a menu type separate from the template-path menus below.
            NodeNewPageMenu oMenu = new NodeNewPageMenu();
            // In create mode the owner is the node already added to the process, so the menu works
            // on the same object the dialog will commit.
            oMenu.Owner = m_ProcessNode;
            // A null result, whether the user backed out or the menu returned something other than
            // a page, leaves the dialog open and unchanged.
            IPortalPage oPage = oMenu.Run() as IPortalPage;
            if (oPage != null)
            {
                cmbPages.Items.Add(oPage);
                // The new page is selected before Ok is pressed, because the closing handler reads
                // SelectedItem.
                cmbPages.SelectedItem = oPage;
                // Creating a page also confirms the dialog, so name and page checks run through
                // the closing handler at once.
                m_WorkspaceDialog.PreformClick(WorkspaceDialogButtons.OK);
            }
        }

        private void btnInsertPageByTemplate_Click(object sender, EventArgs e)
        {
            // The folder path picks which page template set the menu offers; each handler below
            // differs only in this path.
            NodePageMenu oMenu = new NodePageMenu("IDE\\Pages\\PortalInsertPage\\NewByWizard\\", true);
            oMenu.Owner = m_ProcessNode;
            IPortalPage oPage = oMenu.Run() as IPortalPage;
            if (oPage != null)
            {
                cmbPages.Items.Add(oPage);
                cmbPages.SelectedItem = oPage;
                m_WorkspaceDialog.PreformClick(WorkspaceDialogButtons.OK);
            }
        }

        private void btnInsertPageEmpty_Click(object sender, EventArgs e)
        {
            NodePageMenu oMenu = new NodePageMenu("IDE\\Pages\\PortalInsertPage\\Blank\\", true);
            oMenu.Owner = m_ProcessNode;
            IPortalPage oPage = oMenu.Run() as IPortalPage;
            if (oPage != null)
            {
                cmbPages.Items.Add(oPage);
                cmbPages.SelectedItem = oPage;
                m_WorkspaceDialog.PreformClick(WorkspaceDialogButtons.OK);
            }
        }

        private void btnSelectPageByTemplate_Click(object sender, EventArgs e)
        {
            NodePageMenu oMenu = new NodePageMenu("IDE\\Pages\\PortalSelectPage\\NewByWizard\\", true);
            oMenu.Owner = m_ProcessNode;
            IPortalPage oPage = oMenu.Run() as IPortalPage;
            if (oPage != null)
            {
                cmbPages.Items.Add(oPage);
                cmbPages.SelectedItem = oPage;
                m_WorkspaceDialog.PreformClick(WorkspaceDialogButtons.OK);
            }
        }

        private void btnSelectPageEmpty_Click(object sender, EventArgs e)
        {
            NodePageMenu oMenu = new NodePageMenu("IDE\\Pages\\PortalSelectPage\\Blank\\", true);
            oMenu.Owner = m_ProcessNode;
            IPortalPage oPage = oMenu.Run() as IPortalPage;
            if (oPage != null)
            {
                cmbPages.Items.Add(oPage);
                cmbPages.SelectedItem = oPage;
                m_WorkspaceDialog.PreformClick(WorkspaceDialogButtons.OK);
            }
        }

        private void btnPreviewPageByTemplate_Click(object sender, EventArgs e)
        {
            NodePageMenu oMenu = new NodePageMenu("IDE\\Pages\\PortalPreviewPage\\NewByWizard\\", true);
            oMenu.Owner = m_ProcessNode;
            IPortalPage oPage = oMenu.Run() as IPortalPage;
            if (oPage != null)
            {
                cmbPages.Items.Add(oPage);
                cmbPages.SelectedItem = oPage;
                m_WorkspaceDialog.PreformClick(WorkspaceDialogButtons.OK);
            }
        }
        #region IDialogContent Members

        /// <summary>
        /// The host embeds this UserControl itself as the dialog body.
        /// </summary>
        public Control Control
        {
            get
            {
                return this;
            }
        }
        /// <summary>
        /// Holds the host dialog. The page-creation handlers call PreformClick on it, and the
        /// closing handler is attached through the setter below.
        /// </summary>
        private IWorkspaceDialog m_WorkspaceDialog = null;
        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                // The old dialog's handler is detached before switching, so one dialog never fires
                // the closing check twice or keeps this control alive.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                // This also runs when the value is null, and then it does nothing.
                OnWorkspaceDialogChanged();
            }
        }


        public System.Drawing.Size DialogSize
        {
            // Reported size is taller than the designer size of 333x130, which leaves room for the
            // host dialog's own chrome.
            get { return new Size(333, 173); }
        }

        #endregion

        /// <summary>
        /// The uncancelled Ok branch repeats the checks of ribbonMenuButton1_Click but can veto the
        /// close through e.Cancel.
        /// </summary>
        void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            // Only an uncancelled Ok commits; every other button or close path falls through to
            // removing a newly created node.
            if (e.Cancel == false && e.Button == WorkspaceDialogButtons.OK)
            {
                // With no process there is nothing to commit. Cancelling keeps the dialog open,
                // and no node exists to clean up.
                if (m_PortalProcess == null)
                {
                    e.Cancel = true;
                    return;
                }
                INamingService oNamingService = (INamingService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(INamingService));
                {
                    // A null node only occurs after a failed load, and that case has already
                    // returned above.
                    if (m_ProcessNode == null || ((IProcessNode)m_ProcessNode).Name != txtName.Text)
                    {
                        // The lookup runs over the whole node collection, which in create mode
                        // includes the new node under its old blank name.
                        if (oNamingService.NameExists(m_PortalProcess.Nodes, txtName.Text))
                        {
                            MessageBox.Show(cydeNex.Language.GetString("STR_NODE_NAME_EXISTS"), cydeNex.Language.GetString("STR_NODE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtName.SelectAll();
                            // Cancelling the close keeps the dialog open with the name selected,
                            // so the user can type a new one.
                            e.Cancel = true;
                            return; 

                        }
                    }
                }
                // This reads the combo again, so a page chosen through a page-creation menu is the
                // one checked and committed.
                IPortalPage oSelectedPage = (IPortalPage)cmbPages.SelectedItem;
                if (!DoesPageSupportTransitions(oSelectedPage))
                {
                    if (MessageBox.Show(cydeNex.Language.GetString("STR_PAGE_NOT_SUPPORTED"), cydeNex.Language.GetString("STR_NODE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        ((IProcessNode)m_ProcessNode).TransitionCollection.Clear();
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                ((IProcessNode)m_ProcessNode).Name = txtName.Text;
                ((IProcessNode)m_ProcessNode).Page = (IPortalPage)cmbPages.SelectedItem;
                ((IProcessNode)m_ProcessNode).Process = m_PortalProcess;
            }
            else
            {
                // Also runs when Ok was already cancelled by another handler, which removes a new
                // node even though the dialog may stay open.
                if (m_IsNewMode)
                {
                    // Removes the node added in the constructor, whichever button or close path
                    // brought the dialog here.
                    m_PortalProcess.Nodes.Remove((IProcessNode)m_ProcessNode);
                }
            }
        }

        private void OnWorkspaceDialogChanged()
        {
            // The value is null when the host detaches this control, and then there is no dialog
            // to label.
            if (m_WorkspaceDialog != null)
            {
                // Title and description are set again on every dialog swap, because the new host
                // does not carry the old one's text.
                m_WorkspaceDialog.Title = cydeNex.Language.GetString("STR_NODE");
                m_WorkspaceDialog.Description = cydeNex.Language.GetString("STR_NODE");
            }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not during finalization. The
            // base class disposal runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support.- do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectPage));
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.cmbPages = new System.Windows.Forms.ComboBox();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAddPages = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnNewPortalPage = new System.Windows.Forms.ToolStripMenuItem();
            this.btnInsertPage = new System.Windows.Forms.ToolStripMenuItem();
            this.btnInsertPageByTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.btnInsertPageEmpty = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNewSelectPage = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSelectPageByTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSelectPageEmpty = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPreviewPage = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPreviewPageByTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.AutoSize = true;
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(12, 76);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(128, 13);
            this.oXMultilangLabel1.STR_ID = "STR_SELECT_PAGE";
            this.oXMultilangLabel1.TabIndex = 2;
            this.oXMultilangLabel1.Text = "STR_SELECT_PAGE";
            // 
            // cmbPages
            // 
            this.cmbPages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPages.FormattingEnabled = true;
            this.cmbPages.Location = new System.Drawing.Point(12, 92);
            this.cmbPages.Name = "cmbPages";
            this.cmbPages.Size = new System.Drawing.Size(282, 21);
            this.cmbPages.TabIndex = 2;
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.AutoSize = true;
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(12, 23);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(238, 13);
            this.oXMultilangLabel2.STR_ID = "STR_PROCESS_NODE_NAME_SELECT";
            this.oXMultilangLabel2.TabIndex = 4;
            this.oXMultilangLabel2.Text = "STR_PROCESS_NODE_NAME_SELECT";
            this.oXMultilangLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(15, 39);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(307, 20);
            this.txtName.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Location = new System.Drawing.Point(295, 90);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(28, 25);
            this.panel1.TabIndex = 6;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(14, 14);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddPages});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.ShowItemToolTips = false;
            this.toolStrip1.Size = new System.Drawing.Size(28, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAddPages
            // 
            this.btnAddPages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddPages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewPortalPage,
            this.btnInsertPage,
            this.btnNewSelectPage,
            this.btnPreviewPage});
            this.btnAddPages.Image = ((System.Drawing.Image)(resources.GetObject("btnAddPages.Image")));
            this.btnAddPages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddPages.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddPages.Name = "btnAddPages";
            this.btnAddPages.Size = new System.Drawing.Size(27, 25);
            this.btnAddPages.Text = "toolStripDropDownButton1";
            // 
            // btnNewPortalPage
            // 
            this.btnNewPortalPage.Name = "btnNewPortalPage";
            this.btnNewPortalPage.Size = new System.Drawing.Size(162, 22);
            this.btnNewPortalPage.Text = "New Page";
            this.btnNewPortalPage.Click += new System.EventHandler(this.btnNewPortalPage_Click);
            // 
            // btnInsertPage
            // 
            this.btnInsertPage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnInsertPageByTemplate,
            this.btnInsertPageEmpty});
            this.btnInsertPage.Name = "btnInsertPage";
            this.btnInsertPage.Size = new System.Drawing.Size(162, 22);
            this.btnInsertPage.Text = "Insert Page";
            // 
            // btnInsertPageByTemplate
            // 
            this.btnInsertPageByTemplate.Name = "btnInsertPageByTemplate";
            this.btnInsertPageByTemplate.Size = new System.Drawing.Size(157, 22);
            this.btnInsertPageByTemplate.Text = "By Temolate";
            this.btnInsertPageByTemplate.Click += new System.EventHandler(this.btnInsertPageByTemplate_Click);
            // 
            // btnInsertPageEmpty
            // 
            this.btnInsertPageEmpty.Name = "btnInsertPageEmpty";
            this.btnInsertPageEmpty.Size = new System.Drawing.Size(157, 22);
            this.btnInsertPageEmpty.Text = "Empty";
            this.btnInsertPageEmpty.Click += new System.EventHandler(this.btnInsertPageEmpty_Click);
            // 
            // btnNewSelectPage
            // 
            this.btnNewSelectPage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelectPageByTemplate,
            this.btnSelectPageEmpty});
            this.btnNewSelectPage.Name = "btnNewSelectPage";
            this.btnNewSelectPage.Size = new System.Drawing.Size(162, 22);
            this.btnNewSelectPage.Text = "Select Page";
            // 
            // btnSelectPageByTemplate
            // 
            this.btnSelectPageByTemplate.Name = "btnSelectPageByTemplate";
            this.btnSelectPageByTemplate.Size = new System.Drawing.Size(157, 22);
            this.btnSelectPageByTemplate.Text = "By Template";
            this.btnSelectPageByTemplate.Click += new System.EventHandler(this.btnSelectPageByTemplate_Click);
            // 
            // btnSelectPageEmpty
            // 
            this.btnSelectPageEmpty.Name = "btnSelectPageEmpty";
            this.btnSelectPageEmpty.Size = new System.Drawing.Size(157, 22);
            this.btnSelectPageEmpty.Text = "Empty";
            this.btnSelectPageEmpty.Click += new System.EventHandler(this.btnSelectPageEmpty_Click);
            // 
            // btnPreviewPage
            // 
            this.btnPreviewPage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPreviewPageByTemplate});
            this.btnPreviewPage.Name = "btnPreviewPage";
            this.btnPreviewPage.Size = new System.Drawing.Size(162, 22);
            this.btnPreviewPage.Text = "Preview Page";
            // 
            // btnPreviewPageByTemplate
            // 
            this.btnPreviewPageByTemplate.Name = "btnPreviewPageByTemplate";
            this.btnPreviewPageByTemplate.Size = new System.Drawing.Size(157, 22);
            this.btnPreviewPageByTemplate.Text = "By Template";
            this.btnPreviewPageByTemplate.Click += new System.EventHandler(this.btnPreviewPageByTemplate_Click);
            // 
            // frmSelectPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.oXMultilangLabel2);
            this.Controls.Add(this.cmbPages);
            this.Controls.Add(this.oXMultilangLabel1);
            this.Name = "frmSelectPage";
            this.Size = new System.Drawing.Size(333, 130);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

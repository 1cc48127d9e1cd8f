/*
 * Shows the portal's processes as a tree with one root node and one child per process, and turns
 * tree actions into create, open, rename and delete operations on the process model. Initialize
 * subscribes to portal load, portal unload and active-window events, and those handlers set
 * ProcessModel, whose setter rebuilds the tree through CreateProcessTree. Tree nodes and processes
 * are matched only by display text, so a node's text must stay equal to the key used to index
 * ProcessCollection. Open designers are found by scanning the workspace's window contents and
 * comparing each Model to the process object. ProcessDesigner tracks the last active process
 * designer and moves its save-event subscriptions whenever it changes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.IDEServices;


namespace PortalBuilder.ProcessPad
{
    public partial class ucProcessPad : UserControl, IProcessPad
    {
        /// <summary>
        /// Backing field for Title, filled by the constructor with the localized STR_PROCESSES
        /// text; setting Title does not raise TitleChanged.
        /// </summary>
        private string m_Title = string.Empty;
        private Bitmap m_Icon = null;
        /// <summary>
        /// Het Portal Process model
        /// </summary>
        private IPortalProcessModel m_PortalProcessModel = null;

        private bool m_IsInitialized = false;
        private IProcessModelDesigner m_ProcessDesigner = null;
        private ProcessModelTreeNode m_ProcessModelTreeNode = null;

        public ucProcessPad()
            : base()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            // Image 1 ("Process.png") is the pad icon and the image for process nodes; image 0 is
            // the root node's image.
            Icon = (Bitmap)this.imageList1.Images[1];
            Title = cydeNex.Language.GetString("STR_PROCESSES");
            trvProcesses.Dock = DockStyle.Fill;
        }


        #region IPadContent Members

        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }

        public Bitmap Icon
        {
            get
            {
                return m_Icon;
            }
            set
            {
                m_Icon = value;
            }
        }

        public Control Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Rebuilds the whole tree, so the selection returns to the root and every node is expanded
        /// again.
        /// </summary>
        public void RedrawContent()
        {
            CreateProcessTree();
        }

        public string PadName
        {
            get { return "ProcessPad"; }
        }
        #endregion

        #region IPadContent Events

        public event EventHandler TitleChanged;

        public event EventHandler IconChanged;

        #endregion

        /// <summary>
        /// Must be called before the pad follows portal loading; each further call adds another
        /// subscription, and every event would then rebuild the tree once per subscription.
        /// </summary>
        public void Initialize()
        {
            oXPortalManager.Manager.PortalLoaded += new EventHandler(Manager_PortalLoaded);
            oXPortalManager.Manager.PortalUnloaded += new EventHandler(Manager_PortalUnloaded);
            oXWorkSpace.WorkSpace.ActivWindowChanged += new EventHandler(WorkSpace_ActivWindowChanged);
            m_IsInitialized = true;
        }

        /// <summary>
        /// Setting a null model clears the tree and leaves it empty.
        /// </summary>
        private void Manager_PortalUnloaded(object sender, EventArgs e)
        {
            ProcessModel = null;
        }

        private void Manager_PortalLoaded(object sender, EventArgs e)
        {
            ProcessModel = oXPortalManager.Manager.Portal.ProcessModel; 
        }

        private void WorkSpace_ActivWindowChanged(object sender, EventArgs e)
        {
            // Only process designers are tracked; activating any other window keeps the previous
            // designer, so ProcessDesigner can refer to a window that is no longer active.
            if (oXWorkSpace.WorkSpace.ActivWindow != null && oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IProcessModelDesigner)
            {
                ProcessDesigner = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IProcessModelDesigner;
            }
        }

        public bool IsInitialize
        {
            get
            {
                return m_IsInitialized;
            }
        }
        /// <summary>
        /// Het Portal Process model
        /// </summary>
        public IPortalProcessModel ProcessModel
        {
            get
            {
                return m_PortalProcessModel;
            }
            // Every assignment rebuilds the tree, even when the same model is set again.
            set
            {
                m_PortalProcessModel = value;
                CreateProcessTree();
            }
        }

        /// <summary>
        /// On OK the tree is rebuilt first so the new process appears, then a designer matching the
        /// process Type is created, shown, given the process, focused and marked dirty so the new
        /// process still has to be saved; the dialog is disposed on either result.
        /// </summary>
        public void CreateNewProcess()
        {
            frmNewProcess NewProcess = new frmNewProcess(m_PortalProcessModel);
            if (NewProcess.ShowDialog() == DialogResult.OK)
            {
                CreateProcessTree();
                IModelDesigner ProcessDesigner = null;
                ProcessDesigner = PortalBuilder.Base.Factory.oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create(NewProcess.Process.Type);
                oXWorkSpace.WorkSpace.ShowWindowContent(ProcessDesigner);
                ProcessDesigner.Model = (IBaseModel)NewProcess.Process;
                ProcessDesigner.WorkspaceWindow.SelectWindow();
                ProcessDesigner.IsDirty = true;
            }
            NewProcess.Dispose();
            NewProcess = null;
        }

        /// <summary>
        /// Shares the double-click path, so opening from code, the Enter key or a double-click
        /// behaves the same.
        /// </summary>
        public void OpenProcess()
        {
            trvProcesses_DoubleClick(this, new EventArgs());
        }
        public void RenameProcess()
        {
            if (trvProcesses.SelectedNode != null)
            {
                trvProcesses.SelectedNode.BeginEdit();
            }
        }
        /// <summary>
        /// Asks for confirmation with the node text filled into the localized format, looks the
        /// process up by that text, and does nothing further when the lookup yields null.
        /// </summary>
        public void DeleteProcess()
        {
            if (trvProcesses.SelectedNode == null)
                return;
            if (MessageBox.Show(string.Format(cydeNex.Language.GetString("STR_PROCESS_DELETE_CONFIRM"),trvProcesses.SelectedNode.Text), 
                cydeNex.Language.GetString("STR_PROCESSES"),MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            IPortalProcess proc = m_PortalProcessModel.ProcessCollection[trvProcesses.SelectedNode.Text];
            if (proc != null)
            {
                // An open designer showing the process handles its own removal through OnDelete;
                // otherwise the stored designer file is deleted and the portal manager removes the
                // process.
                bool Found = false;
                foreach (IWindowContent Content in oXWorkSpace.WorkSpace.WindowContents)
                {
                    if (!(Content is IProcessModelDesigner))
                        continue;
                    if ((Content as IProcessModelDesigner).Model == proc)
                    {
                        (Content as IProcessModelDesigner).OnDelete();
                        Found = true;
                        break;
                    }
                }
                if (!Found)
                { 
                    string FileName = GetDesignerFileName(proc);
                    if (File.Exists(FileName))
                        File.Delete(FileName);
                    oXPortalManager.Manager.RemoveProcess(proc);
                }
                // The model entry is removed in every case, and the rebuild then drops its node.
                m_PortalProcessModel.ProcessCollection.Remove(proc);
                CreateProcessTree();
            }
        }

        /// <summary>
        /// Builds the path from the portal descriptor file; for example C:\Portals\Shop.xml gives
        /// C:\Portals\Shop\Designer\Processes\ followed by the process UMID and ".xml". The folder
        /// is created as a side effect, even when the path is only needed to delete a file.
        /// </summary>
        private string GetDesignerFileName(IPortalProcess Process)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(oXPortalManager.Manager.PortalDescriptorFile);
            string dir = fi.DirectoryName + @"\" + fi.Name.Replace(fi.Extension, "") + @"\Designer\Processes";
            if (!System.IO.Directory.Exists(dir)) System.IO.Directory.CreateDirectory(dir);
            string FileName =dir + @"\" + Process.UMID + ".xml";
            return FileName;
        }

        /// <summary>
        /// The setter unsubscribes the old designer before subscribing the new one, so only one
        /// designer's save events reach this pad; removing with a fresh delegate works because
        /// delegates compare equal by target and method.
        /// </summary>
        private IProcessModelDesigner ProcessDesigner
        {
            get
            {
                return m_ProcessDesigner;
            }
            set
            {
                if (m_ProcessDesigner != null)
                {
                    m_ProcessDesigner.Saved -= new EventHandler(m_ProcessDesigner_Saved);
                    m_ProcessDesigner.Saving -= new System.ComponentModel.CancelEventHandler(m_ProcessDesigner_Saving);
                }
                m_ProcessDesigner = value;
                if (m_ProcessDesigner != null)
                {
                    m_ProcessDesigner.Saved += new EventHandler(m_ProcessDesigner_Saved);
                    m_ProcessDesigner.Saving += new System.ComponentModel.CancelEventHandler(m_ProcessDesigner_Saving);
                }
            }
        }

        void m_ProcessDesigner_Saving(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        void m_ProcessDesigner_Saved(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears first so that a null model leaves an empty tree; otherwise adds the root named
        /// "root" with image 0, then one child with image 1 per process in collection order,
        /// selects the root and expands everything.
        /// </summary>
        private void CreateProcessTree()
        {
            trvProcesses.Nodes.Clear();
            if (m_PortalProcessModel == null)
                return;
            m_ProcessModelTreeNode = new ProcessModelTreeNode();
            m_ProcessModelTreeNode.Text = cydeNex.Language.GetString("STR_PROCESSES");
            m_ProcessModelTreeNode.Name = "root";
            m_ProcessModelTreeNode.ImageIndex = 0;
            m_ProcessModelTreeNode.SelectedImageIndex = 0;
            trvProcesses.Nodes.Add(m_ProcessModelTreeNode);
            foreach (IPortalProcess proc in m_PortalProcessModel.ProcessCollection)
            {
                ProcessTreeNode ProcessNode = new ProcessTreeNode();
                ProcessNode.Text = proc.ProcessName;
                ProcessNode.Text = proc.ProcessName;
                ProcessNode.ImageIndex = 1;
                ProcessNode.SelectedImageIndex = 1;
                m_ProcessModelTreeNode.Nodes.Add(ProcessNode);
            }
            trvProcesses.SelectedNode = m_ProcessModelTreeNode;
            trvProcesses.ExpandAll();
        }

        private void SetDirty()
        {
        }

        private void trvProcesses_AfterSelect(object sender, TreeViewEventArgs e)
        {
            
        }

        /// <summary>
        /// Only ProcessTreeNode entries open anything, so double-clicking the root does nothing.
        /// </summary>
        private void trvProcesses_DoubleClick(object sender, EventArgs e)
        {
            if (trvProcesses.SelectedNode == null)
                return;
            TreeNode treeNode = trvProcesses.SelectedNode;
            if (treeNode is ProcessTreeNode)
            {
                // The node text is the lookup key, so it must still match the process name.
                IPortalProcess proc = ProcessModel.ProcessCollection[treeNode.Text];
                IModelDesigner designer = null;
                // Reuses an already open designer for the same process object, so a process is
                // never shown in two designer windows from here.
                foreach (IWindowContent windowcontent in oXWorkSpace.WorkSpace.WindowContents)
                {
                    if (windowcontent is IModelDesigner)
                    {
                        if ((windowcontent as IModelDesigner).Model == proc)
                        {
                            designer = windowcontent as IModelDesigner;
                            break;
                        }
                    }
                }
                // When nothing is open, the factory creates a designer for the process Type, which
                // is shown before it receives the model.
                if (designer == null)
                {
                    designer = PortalBuilder.Base.Factory.oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create(proc.Type);
                    oXWorkSpace.WorkSpace.ShowWindowContent(designer);
                    designer.Model = (IBaseModel)proc;
                }
                if (designer != null)
                {
                    designer.WorkspaceWindow.SelectWindow();
                }
            }
        }

        /// <summary>
        /// The root is recognised by comparing its text with the localized STR_PROCESSES string, so
        /// a process with exactly that name would get the root menu and could not be renamed.
        /// </summary>
        private void trvProcesses_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == null)
                return;
            if (e.Button == MouseButtons.Right)
            {
                if (e.Node.Text == cydeNex.Language.GetString("STR_PROCESSES"))
                {
                    IMenuService Service = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
                    Service.ShowContextMenu(@"PortalBulder\ProcessDesigner\ConextMenu\Process\Root\",sender, sender as Control, e.Location);
                }
                else
                {
                    IMenuService Service = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
                    Service.ShowContextMenu(@"PortalBulder\ProcessDesigner\ConextMenu\Process\", sender, sender as Control, e.Location);
                }
                // A right-click does not move the TreeView selection by itself, so it is set here
                // for the menu commands, which act on SelectedNode.
                trvProcesses.SelectedNode = e.Node;
            }
        }
        /// <summary>
        /// Label is null when the edit ends without a change, and an empty label is rejected, so
        /// both keep the old text. A duplicate name shows an error and keeps the old text;
        /// otherwise the process is renamed and any open designer for it gets the new window title
        /// and is marked dirty.
        /// </summary>
        private void trvProcesses_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null || e.Label == string.Empty)
            {
                e.CancelEdit = true;
                e.Node.EndEdit(true);
                return;
            }

            INamingService Service = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
            if (Service.NameExists(m_PortalProcessModel.ProcessCollection, e.Label))
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_PROCESS_NAME_EXISTS"), cydeNex.Language.GetString("STR_PROCESSES"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.CancelEdit = true;
                e.Node.EndEdit(true);
            }
            else
            {
                // During AfterLabelEdit the node still carries its old text, so this lookup must
                // happen before ProcessName changes.
                IPortalProcess proc = m_PortalProcessModel.ProcessCollection[e.Node.Text];
                proc.ProcessName = e.Label;
                foreach (IWindowContent windowcontent in oXWorkSpace.WorkSpace.WindowContents)
                {
                    if (windowcontent is IModelDesigner)
                    {
                        if ((windowcontent as IModelDesigner).Model == proc)
                        {
                            IModelDesigner designer = windowcontent as IModelDesigner;
                            designer.WorkspaceWindow.Title = proc.ProcessName;
                            designer.IsDirty = true;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Blocks renaming of the root, found by its localized text.
        /// </summary>
        private void trvProcesses_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node.Text == cydeNex.Language.GetString("STR_PROCESSES"))
            {
                e.CancelEdit = true;
            }
        }
        /// <summary>
        /// The '.' key deletes the selected process after confirmation, and Enter ('\r') opens it.
        /// </summary>
        private void trvProcesses_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (trvProcesses.SelectedNode == null)
                return;
            if (e.KeyChar == '.')
            {
                DeleteProcess();
            }
            else if (e.KeyChar == '\r')
            {
                OpenProcess();
            }
        }
    }
    /// <summary>
    /// De boom node met meertalige tekst
    /// </summary>
    public class MultilangTreeNode : TreeNode
    {
        /// <summary>
        /// Resource id for the text; when it is empty the plain stored text is used.
        /// </summary>
        protected string m_STR_ID = "";
        public MultilangTreeNode()
            : base()
        {
        }
        public string STR_ID
        {
            get
            {
                return m_STR_ID;
            }
            set
            {
                m_STR_ID = value;
            }
        }
        /// <summary>
        /// Text hides TreeNode.Text with new rather than overriding it, so only code holding a
        /// MultilangTreeNode reference gets the translated string, while the TreeView and the
        /// handlers, which read TreeNode.Text, get the stored text.
        /// </summary>
        public new string Text
        {
            get
            {
                if (!string.IsNullOrEmpty( m_STR_ID))
                    return cydeNex.Language.GetString(m_STR_ID);
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
    }
    /// <summary>
    /// De boom node voor een procesmodel
    /// </summary>
    public class ProcessModelTreeNode : MultilangTreeNode
    {
        public ProcessModelTreeNode()
            : base()
        {
        }
    }
    /// <summary>
    /// De boom node voor een proces
    /// </summary>
    public class ProcessTreeNode : MultilangTreeNode
    {
        public ProcessTreeNode()
            : base()
        {
        }
    }
}

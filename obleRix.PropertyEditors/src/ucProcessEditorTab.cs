/*
 * Lets the user assign a process, a node and a transition to the edited model, when that model is
 * an action control, through three chained drop-down lists. On construction it may first preset
 * these values from the page being designed. It then fills each list in turn and selects the
 * entries whose names match the action control's current values, since each list depends on the
 * selection in the one before. Handlers are attached only after loading; from then on, any
 * selection change reloads the lists below it and writes the three selected names back to the
 * action control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PortalBuilder.PropertyEditors
{
    public partial class ucProcessEditorTab : ucBasePropertyTab
    {

        #region Private Members
        private string m_ProcessName = "";
        private string m_NodeName = "";
        private string m_TransitionName = ""; 

        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel3;
        private System.Windows.Forms.ComboBox cmbProcess;
        private System.Windows.Forms.ComboBox cmbProcessNode;
        private System.Windows.Forms.ComboBox cmbTransition;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Null when the model is not an IActionControl; SetActionControlProperties checks for
        /// that.
        /// </summary>
        private PortalBuilder.Model.IActionControl ActionControl
        {
            get { return m_Model as PortalBuilder.Model.IActionControl; }
        }

        #region Constructors

        public ucProcessEditorTab(Model.IBaseModel model, IDE.IModelDesigner designer)
            : base(model, designer)
        {
            // Order matters. The page preset must update the action control before the lists look
            // up its names. Processes, nodes and transitions must load in that order, because each
            // reads the selection of the previous list.
            InitializeComponent();
            this.SetProcessByPage();
            this.LoadProcesses();
            this.LoadProcessesNodes();
            this.LoadTransitions();

            // Subscribing after the initial load keeps the selections made while loading from
            // firing these handlers and writing values back to the action control.
            this.cmbProcess.SelectedIndexChanged += new EventHandler(cmbProcess_SelectedIndexChanged);
            this.cmbProcessNode.SelectedIndexChanged += new EventHandler(cmbProcessNode_SelectedIndexChanged);
            this.cmbTransition.SelectedIndexChanged += new EventHandler(cmbTransition_SelectedIndexChanged);
        }

        void cmbTransition_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetActionControlProperties();
        }

        /// <summary>
        /// A new node changes the available transitions, so the transition list is reloaded before
        /// the values are written back.
        /// </summary>
        void cmbProcessNode_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadTransitions();
            this.SetActionControlProperties();
        }


        /// <summary>
        /// A process change cascades down: nodes, then transitions, then the write-back. A node or
        /// transition that still has the previously stored name is selected again if the new
        /// process has one; otherwise that list is left without a selection.
        /// </summary>
        void cmbProcess_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadProcessesNodes();
            this.LoadTransitions();
            this.SetActionControlProperties();
        }

        #endregion

        #region Destructor
        ~ucProcessEditorTab()
        {

        }

        #endregion Destructor

        #region Methods



        private void LoadProcesses()
        {
            ProcessItem item;
            foreach (Model.IPortalProcess process in IDE.oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection)
            {
                item = new ProcessItem(process);
                this.cmbProcess.Items.Add(item);
                // Matching is by exact process name. If nothing matches, no process is selected,
                // and the node and transition lists stay empty and disabled.
                if (process.ProcessName == ActionControl.Process)
                    this.cmbProcess.SelectedItem = item;

                
            }

            if (cmbProcess.Items.Count > 0) cmbProcess.Enabled = true;
            else cmbProcess.Enabled = false;

        }

        private void LoadProcessesNodes()
        {
            // Cleared first because this runs again on every process change.
            cmbProcessNode.Items.Clear();

            if (this.cmbProcess.SelectedItem is ProcessItem)
            {
                Model.IPortalProcess process = (this.cmbProcess.SelectedItem as ProcessItem).Process;
                ProcessNodeItem item;
                foreach (Model.IProcessNode node in process.Nodes)
                {
                    item = new ProcessNodeItem(node);
                    this.cmbProcessNode.Items.Add(item);

                    if (item.Node.Name == ActionControl.Node)
                        this.cmbProcessNode.SelectedItem = item;
                }
            }
            if (cmbProcessNode.Items.Count > 0) cmbProcessNode.Enabled = true;
            else cmbProcessNode.Enabled = false;
        }

        private void LoadTransitions()
        {
            cmbTransition.Items.Clear();

            if (this.cmbProcessNode.SelectedItem is ProcessNodeItem)
            {
                Model.IProcessNode node = (this.cmbProcessNode.SelectedItem as ProcessNodeItem).Node;
                NodeTransitionItem item;
                foreach (Model.INodeTransition trans in node.TransitionCollection)
                {
                    item = new NodeTransitionItem(trans);
                    this.cmbTransition.Items.Add(item);

                    if (trans.Name == ActionControl.Transition)
                        this.cmbTransition.SelectedItem = item;
                }
            }
            if (cmbTransition.Items.Count > 0) cmbTransition.Enabled = true;
            else cmbTransition.Enabled = false;
        }

        /// <summary>
        /// Presets the action control only when it is edited inside a page designer. It scans every
        /// process and node for the first node whose page has the same UMID as the designed page,
        /// stores that process and node name, and stops.
        /// </summary>
        private void SetProcessByPage()
        {
            if (m_ModelDesigner is IDE.IPageModelDesigner)
            {
                Model.IPortalPage page = (m_ModelDesigner as IDE.IPageModelDesigner).Model as Model.IPortalPage;
                foreach (Model.IPortalProcess process in IDE.oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection)
                {
                    foreach (Model.IProcessNode node in process.Nodes)
                    {
                        if (node.Page != null)
                        {
                            if (node.Page.UMID == page.UMID)
                            {
                                ActionControl.Process = process.ProcessName;
                                ActionControl.Node = node.Name;
                                // A transition is stored only when the node has exactly one; with
                                // two or more, the stored transition is left as it was.
                                if (node.TransitionCollection.Count == 1)
                                    ActionControl.Transition = node.TransitionCollection[0].Name;
                                return;

                            }
                        }
                    }
                }
            }
        }




        #endregion Private Methods

        /// <summary>
        /// Writes the displayed names rather than the items. With the DropDownList style, a list
        /// without a selection gives an empty Text, so a transition list left without a selection
        /// stores an empty Transition.
        /// </summary>
        private void SetActionControlProperties()
        {

            if (ActionControl != null)
            {
                ActionControl.Process = this.cmbProcess.Text;
                ActionControl.Node = this.cmbProcessNode.Text;
                ActionControl.Transition = this.cmbTransition.Text;
            }
        }

        #region Private Classes


        /// <summary>
        /// Wraps a process so the combo box shows its ProcessName through ToString, while the
        /// selected item still returns the model object.
        /// </summary>
        private class ProcessItem
        {
            public Model.IPortalProcess Process;

            public ProcessItem(Model.IPortalProcess process)
            {
                Process = process;
            }

            public override string ToString()
            {
                return Process.ProcessName;
            }
        }


        private class ProcessNodeItem
        {
            public Model.IProcessNode Node;

            public ProcessNodeItem(Model.IProcessNode node)
            {
                Node = node;
            }
            public override string ToString()
            {
                return Node.Name;
            }
        }
        private class NodeTransitionItem
        {
            public Model.INodeTransition Transition;
            public NodeTransitionItem(Model.INodeTransition trans)
            {
                Transition = trans;
            }

            public override string ToString()
            {
                return Transition.Name;
            }
        }
        #endregion Private Classes

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.cmbProcess = new System.Windows.Forms.ComboBox();
            this.cmbProcessNode = new System.Windows.Forms.ComboBox();
            this.cmbTransition = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(12, 9);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(303, 23);
            this.oXMultilangLabel1.STR_ID = "STR_PROCESSES";
            this.oXMultilangLabel1.TabIndex = 2;
            this.oXMultilangLabel1.Text = "STR_PROCESSES";
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(12, 63);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(166, 13);
            this.oXMultilangLabel2.STR_ID = "STR_PROCESS_NODES";
            this.oXMultilangLabel2.TabIndex = 3;
            this.oXMultilangLabel2.Text = "STR_PROCESS_NODES";
            // 
            // oXMultilangLabel3
            // 
            this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel3.Location = new System.Drawing.Point(12, 118);
            this.oXMultilangLabel3.Name = "oXMultilangLabel3";
            this.oXMultilangLabel3.Size = new System.Drawing.Size(166, 13);
            this.oXMultilangLabel3.STR_ID = "STR_NODE_TRANSITIONS";
            this.oXMultilangLabel3.TabIndex = 4;
            this.oXMultilangLabel3.Text = "STR_NODE_TRANSITIONS";
            // 
            // cmbProcess
            // 
            this.cmbProcess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProcess.FormattingEnabled = true;
            this.cmbProcess.Location = new System.Drawing.Point(15, 25);
            this.cmbProcess.Name = "cmbProcess";
            this.cmbProcess.Size = new System.Drawing.Size(253, 21);
            this.cmbProcess.TabIndex = 5;
            // 
            // cmbProcessNode
            // 
            this.cmbProcessNode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProcessNode.FormattingEnabled = true;
            this.cmbProcessNode.Location = new System.Drawing.Point(15, 79);
            this.cmbProcessNode.Name = "cmbProcessNode";
            this.cmbProcessNode.Size = new System.Drawing.Size(253, 21);
            this.cmbProcessNode.TabIndex = 6;
            // 
            // cmbTransition
            // 
            this.cmbTransition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransition.FormattingEnabled = true;
            this.cmbTransition.Location = new System.Drawing.Point(12, 134);
            this.cmbTransition.Name = "cmbTransition";
            this.cmbTransition.Size = new System.Drawing.Size(253, 21);
            this.cmbTransition.TabIndex = 7;
            // 
            // ucProcessEditorTab
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.cmbTransition);
            this.Controls.Add(this.cmbProcessNode);
            this.Controls.Add(this.cmbProcess);
            this.Controls.Add(this.oXMultilangLabel3);
            this.Controls.Add(this.oXMultilangLabel2);
            this.Controls.Add(this.oXMultilangLabel1);
            this.Name = "ucProcessEditorTab";
            this.Size = new System.Drawing.Size(1168, 852);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

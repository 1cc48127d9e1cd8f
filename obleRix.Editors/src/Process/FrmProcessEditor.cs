/*
 * Lets the user pick a process, one of its nodes and one of that node's transitions for the action
 * control being edited, writing each choice into that control at once. The constructor takes the
 * control from the context instance and fills the process list from the portal's process model.
 * Checking a process stores its name, clears both lower lists and refills the node list; checking
 * a node does the same for the transition list. Unchecking moves to another checked item if any
 * remain, or blanks the value and the lists below it. OK and Cancel only set the dialog result and
 * close; this form restores nothing on Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.Editors.Process
{
    public partial class FrmProcessEditor : Form
    {
        /// <summary>
        /// Held so the action control can be taken from its Instance; Dispose clears it.
        /// </summary>
        private ITypeDescriptorContext m_Context = null;

        private string m_ProcessName = "";
        private string m_NodeName = "";
        private string m_TransitionName = "";

        private IActionControl m_ActionControl = null;

        /// <summary>
        /// Every list handler reads and writes the chosen names through this property.
        /// </summary>
        private IActionControl ActionControl
        {
            get { return m_ActionControl; }
        }

        public FrmProcessEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The context must not be null, since its Instance is read straight away.
        /// </summary>
        public FrmProcessEditor(ITypeDescriptorContext context) : this()
        {
            m_Context = context;

            m_ActionControl = m_Context.Instance as IActionControl;

            // The ItemChecked handlers are wired in InitializeComponent before this call, so
            // pre-checking the current process here also fills the node list.
            LoadProcesses();
        }

        ~FrmProcessEditor()
        {
        }

        private void LoadProcesses()
        {
            foreach (IPortalProcess process in oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection)
            {
                ListViewItem item = new ListViewItem(process.ProcessName);
                // The Tag carries the process so the check handler can reach its nodes without a
                // lookup by name.
                item.Tag = process;
                this.listProcesses.Items.Add(item);

                // Required to keep track and allow process to be changed without deselecting it
                if (process.ProcessName == ActionControl.Process)
                    item.Checked = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void listProcesses_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                this.listTransitions.Items.Clear();
                this.listNodes.Items.Clear();

                IPortalProcess process = e.Item.Tag as IPortalProcess;

                // Switching from process A to B blanks Node and Transition, which belonged to A;
                // checking A again while it is current keeps them.
                if (ActionControl.Process != process.ProcessName)
                {
                    ActionControl.Node = "";
                    ActionControl.Transition = "";
                }
                ActionControl.Process = process.ProcessName;

                foreach (IProcessNode node in process.Nodes)
                {
                    ListViewItem item = new ListViewItem(node.Name);
                    item.Tag = node;
                    this.listNodes.Items.Add(item);
                }
            }
            else
            {
                // Several boxes can be checked at once. If others remain and the current process
                // was unchecked, the first remaining one is replayed as a fresh check, so it
                // becomes the process and its nodes load.
                if (this.listProcesses.CheckedItems.Count > 0)
                {
                    if (e.Item.Text == ActionControl.Process)
                        listProcesses_ItemChecked(sender, new ItemCheckedEventArgs(this.listProcesses.CheckedItems[0]));
                    return;
                }

                // With nothing checked, no process is chosen, so the lists and all three names are
                // emptied.
                this.listTransitions.Items.Clear();
                this.listNodes.Items.Clear();

                if (ActionControl != null)
                    ActionControl.Process = "";

                ActionControl.Node = "";
                ActionControl.Transition = "";
            }
        }

        private void listNodes_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                this.listTransitions.Items.Clear();

                IProcessNode node = e.Item.Tag as IProcessNode;

                // A different node invalidates the chosen transition; rechecking the same node
                // keeps it.
                if (ActionControl.Node != node.Name)
                    ActionControl.Transition = "";
                ActionControl.Node = node.Name;

                foreach (INodeTransition transition in node.TransitionCollection)
                {
                    ListViewItem item = new ListViewItem(transition.Name);
                    item.Tag = transition;
                    this.listTransitions.Items.Add(item);
                }
            }
            else
            {
                // Follows the same fallback rule as the process list: the first node still checked
                // takes over.
                if (this.listNodes.CheckedItems.Count > 0)
                {
                    if (e.Item.Text == ActionControl.Node)
                        listNodes_ItemChecked(sender, new ItemCheckedEventArgs(this.listNodes.CheckedItems[0]));
                    return;
                }

                this.listTransitions.Items.Clear();

                ActionControl.Node = "";
                ActionControl.Transition = "";
            }
        }

        private void listTransitions_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                INodeTransition transition = e.Item.Tag as INodeTransition;

                ActionControl.Transition = transition.Name;
            }
            else
            {
                // An empty string marks the exit as unset; unchecking the current exit while
                // another stays checked moves to that one.
                if (this.listTransitions.CheckedItems.Count == 0)
                    ActionControl.Transition = "";
                else if (e.Item.Text == ActionControl.Transition)
                    ActionControl.Transition = this.listTransitions.CheckedItems[0].Text;
            }
        }
    }
}

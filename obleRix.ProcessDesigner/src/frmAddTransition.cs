/*
 * Transition dialog of the process designer: the transition's name and its actions, chosen from
 * the actions the start node's page supports. A new transition is made from start to end node; an
 * existing one is edited. Added and removed actions reach the transition only on OK (a removed
 * action then frees its resources), and are listed in AddedActions and RemovedActions for the
 * designer's undo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Actions;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.ProcessDesigner
{
    /// <summary>
    /// Hosted by a workspace dialog through IDialogContent: setting WorkspaceDialog hooks the
    /// closing handler, and that handler is where the edits are written to the transition.
    /// </summary>
    public class frmAddTransition : UserControl, IDialogContent
    {
        /// <summary>
        /// The transition being edited; for a new one it is the NodeTransition built in the
        /// constructor, which this control never adds to the start node's collection.
        /// </summary>
        private INodeTransition m_Transition = null;
        private bool m_IsNew = false;
        /// <summary>
        /// Working copy of the transition's actions, shown in the list; the transition's own
        /// Actions collection is left as it is until OK.
        /// </summary>
        private List<IAction> m_Actions = new List<IAction>();
        private List<IAction> m_AddedActions = new List<IAction>();
        private List<IAction> m_RemovedActions = new List<IAction>();
        private IWorkspaceDialog m_WorkspaceDialog = null;

        private TextBox txtName = new TextBox();
        private ComboBox cmbActions = new ComboBox();
        private Button btnAdd = new Button();
        private ListBox lstActions = new ListBox();
        private Button btnConfig = new Button();
        private Button btnRemove = new Button();

        /// <summary>
        /// StartNode is read in both modes, for the supported actions and, for a new transition,
        /// for its default name, so it has to be given; EndNode is used only for a new transition.
        /// </summary>
        public frmAddTransition(IProcessNode StartNode, IProcessNode EndNode, INodeTransition Transition)
        {
            Text = cydeNex.Language.GetString("STR_TRANSITION");
            txtName.SetBounds(10, 10, 310, 20);
            cmbActions.SetBounds(10, 40, 230, 21);
            cmbActions.DropDownStyle = ComboBoxStyle.DropDownList;
            btnAdd.SetBounds(245, 39, 75, 23);
            lstActions.SetBounds(10, 70, 230, 120);
            lstActions.DisplayMember = "ActionName";
            btnConfig.SetBounds(245, 70, 75, 23);
            btnRemove.SetBounds(245, 100, 75, 23);
            btnAdd.Text = cydeNex.Language.GetString("STR_ADD");
            btnConfig.Text = cydeNex.Language.GetString("STR_CONFIG");
            btnRemove.Text = cydeNex.Language.GetString("STR_DELETE");
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnConfig.Click += new EventHandler(btnConfig_Click);
            btnRemove.Click += new EventHandler(btnRemove_Click);
            Controls.AddRange(new Control[] { txtName, cmbActions, btnAdd, lstActions, btnConfig, btnRemove });

            m_Transition = Transition;
            // A null transition means create: it gets a fresh GUID and a name generated from the
            // start node's existing transitions.
            if (m_Transition == null)
            {
                m_IsNew = true;
                IGUIDService guidService = (IGUIDService)oXPortalServices.Services.GetService(typeof(IGUIDService));
                INamingService naming = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
                m_Transition = new NodeTransition();
                m_Transition.UMID = guidService.GetGUID();
                m_Transition.Name = naming.GetName(StartNode.TransitionCollection);
                m_Transition.StartNode = StartNode;
                m_Transition.EndNode = EndNode;
            }
            txtName.Text = m_Transition.Name;
            // Copied so that list edits don't reach the transition before OK.
            foreach (IAction action in m_Transition.Actions)
                m_Actions.Add(action);
            foreach (string action in oXActionManager.Manager.GetSupportedActions(StartNode.Page))
                cmbActions.Items.Add(action);
            // Preselects the first supported action; with none, the combo stays empty and Add does
            // nothing.
            if (cmbActions.Items.Count > 0)
                cmbActions.SelectedIndex = 0;
            FillActions();
        }

        private void FillActions()
        {
            lstActions.Items.Clear();
            foreach (IAction action in m_Actions)
                lstActions.Items.Add(action);
        }

        /// <summary>
        /// Creates the chosen action and, when it has a configuration, shows it at once.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cmbActions.SelectedItem == null)
                return;
            IAction action = oXActionManager.Manager.CreateIntsance(cmbActions.SelectedItem.ToString());
            m_Actions.Add(action);
            m_AddedActions.Add(action);
            // The configuration is shown right away, with the transition as its context, before
            // OK.
            if (action.HasConfig)
                action.ShowConfig(m_Transition);
            FillActions();
            // Selecting the new action lets Config and Remove act on it at once.
            lstActions.SelectedItem = action;
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            IAction action = lstActions.SelectedItem as IAction;
            // Nothing happens when no action is selected or the selected one has no configuration.
            if (action != null && action.HasConfig)
                action.ShowConfig(m_Transition);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            IAction action = lstActions.SelectedItem as IAction;
            if (action == null)
                return;
            m_Actions.Remove(action);
            // An action added in this session is just dropped from the added list; only one that
            // came from the transition is queued for removal. For example, add A and then remove
            // it: A is in neither list, so OK neither adds A nor cleans it up.
            if (!m_AddedActions.Remove(action))
                m_RemovedActions.Add(action);
            FillActions();
        }

        public INodeTransition Transition
        {
            get { return m_Transition; }
        }

        public IEnumerable<IAction> AddedActions
        {
            get { return m_AddedActions; }
        }

        public IEnumerable<IAction> RemovedActions
        {
            get { return m_RemovedActions; }
        }

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get { return m_WorkspaceDialog; }
            set
            {
                // The handler is detached from the previous dialog first, so reassigning doesn't
                // leave the old dialog still writing edits on close.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                {
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                    // Title and description both take the control's Text, the localized transition
                    // caption.
                    m_WorkspaceDialog.Title = Text;
                    m_WorkspaceDialog.Description = Text;
                }
            }
        }

        public Size DialogSize
        {
            // Fixed to fit the layout: the name box and buttons end at x 320, and the list ends at
            // y 70 + 120 = 190.
            get { return new Size(330, 200); }
        }

        /// <summary>
        /// On OK an empty name, or one another transition of the start node has, is refused;
        /// otherwise the name and the actions are written to the transition.
        /// </summary>
        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            // Runs only for OK, and only if no other handler has cancelled already.
            if (e.Cancel || e.Button != WorkspaceDialogButtons.OK)
                return;
            INamingService naming = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
            // Keeping the current name skips the uniqueness check, so editing T1 and leaving it T1
            // passes, while renaming it to T2 fails when the start node already has a T2. An empty
            // name is refused in either case.
            if (txtName.Text == string.Empty || (txtName.Text != m_Transition.Name && naming.NameExists(m_Transition.StartNode.TransitionCollection, txtName.Text)))
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_TRANSITION_NAME_EXISTS"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling keeps the dialog open with the user's edits.
                e.Cancel = true;
                return;
            }
            m_Transition.Name = txtName.Text;
            // Removals are applied before additions, and CleanUpResources runs only here, so a
            // cancelled dialog leaves removed actions untouched.
            foreach (IAction action in m_RemovedActions)
            {
                m_Transition.Actions.Remove(action);
                action.CleanUpResources();
            }
            foreach (IAction action in m_AddedActions)
                m_Transition.Actions.Add(action);
        }
    }
}

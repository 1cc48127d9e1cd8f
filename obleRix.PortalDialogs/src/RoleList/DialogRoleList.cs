/*
 * Lists every portal role returned by the portal manager in a details list view and collects the
 * user's choice when the host closes with the Close button. The Close button is enabled only while
 * at least one row is selected. The WorkspaceDialog setter moves the closing subscription from the
 * old host to the new one. On Close, the closing handler copies the selected roles into
 * SelectedRoles, and it cancels the close when none are selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;

namespace PortalBuilder.PortalDialogs.RoleList
{
    public partial class DialogRoleList : UserControl, IRoleListDialog
    {
        /// <summary>
        /// Stays empty until a Close-button close fills it. SelectedRoles returns this same
        /// instance, not a copy.
        /// </summary>
        IRoleCollection m_RoleCollection = new RoleCollection();
        public DialogRoleList()
        {
            InitializeComponent();
            colName.Text = cydeNex.Language.GetString("STR_NAME");
            colDescription.Text = cydeNex.Language.GetString("STR_DESCRIPTION");
            // Each row's Tag holds its IRole, and both the role constructor and the closing
            // handler rely on that.
            FillRoles();
            this.lstRoles.SelectedIndexChanged += new EventHandler(lstRoles_SelectedIndexChanged);
        }

        /// <summary>
        /// The role list with the given role selected (none when it is null).
        /// </summary>
        public DialogRoleList(Role role)
            : this()
        {
            // Matches roles by ID. Passing null deselects every row. WorkspaceDialog is still null
            // at this point, so the selection handler changes no button.
            foreach (ListViewItem li in lstRoles.Items)
                li.Selected = role != null && ((IRole)li.Tag).ID == role.ID;
        }

        #region IRoleListDialog Members

        /// <summary>
        /// For example, with two rows selected the Count is 2 and Close is enabled. With none
        /// selected, Close is disabled.
        /// </summary>
        void lstRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (WorkspaceDialog != null)
                WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Close, lstRoles.SelectedItems.Count > 0);
        }
        public IRoleCollection SelectedRoles
        {
            get
            {
                return this.m_RoleCollection;
            }
        }

        #endregion
        #region IDialogContent Members

        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        IWorkspaceDialog m_WorkspaceDialog = null;
        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                // Removing a newly created delegate still works because delegates compare equal by
                // target and method. This keeps a replaced host from calling the handler.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);

                m_WorkspaceDialog = value;

                if( m_WorkspaceDialog != null )
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);

                OnWorkspaceDialogChanged();
            }
        }

        public Size DialogSize
        {
            get { return new Size(300, 300); }
        }

        private void OnWorkspaceDialogChanged()
        {
            if (m_WorkspaceDialog != null)
            {
                m_WorkspaceDialog.Title = cydeNex.Language.GetString("STR_ROLES");
                m_WorkspaceDialog.Description = cydeNex.Language.GetString("STR_SELECT_ROLES");
                // Close is disabled every time a host is attached, even if rows are already
                // selected. Only a later selection change enables it again.
                WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Close, false);
            }
        }
        #endregion

        private void FillRoles()
        {
            ListViewItem li;
            foreach (IRole r in oXPortalManager.Manager.GetRoles())
            {
                li = new ListViewItem();
                li.Text = r.Name;
                li.SubItems.Add(r.Description);
                li.Tag = r;
                this.lstRoles.Items.Add(li);
            }
        }

        /// <summary>
        /// Ignores closes that are already cancelled and those made with other buttons. The
        /// collection is rebuilt from scratch each time, so an earlier attempt leaves nothing
        /// behind. With no rows selected, Count is 0 and the close is cancelled.
        /// </summary>
        void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            if (e.Cancel || e.Button != WorkspaceDialogButtons.Close)
                return;

            this.m_RoleCollection.Clear();

            if (lstRoles.SelectedItems != null && lstRoles.SelectedItems.Count > 0)
            {
                IRole r;
                foreach (ListViewItem li in lstRoles.SelectedItems)
                {
                    r = (IRole)li.Tag;
                    m_RoleCollection.Add(r);
                }
            }

            e.Cancel = m_RoleCollection.Count == 0;
        }
    }
}

/*
 * Dialog for a new organization unit: its name and description. OK is refused while the name is
 * empty; otherwise Unit holds the new unit, with a fresh UMID as its ID and the given parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.OrganizationDesigner.Controls
{
    public class frmAddOrgUnit : UserControl, IDialogContent
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so the new unit then gets a null
        /// Parent.
        /// </summary>
        private IOrganizationUnit m_Parent = null;
        /// <summary>
        /// Null until OK is accepted with a valid name.
        /// </summary>
        private IOrganizationUnit m_Unit = null;
        private IWorkspaceDialog m_WorkspaceDialog = null;
        private TextBox txtName = new TextBox();
        private TextBox txtDescription = new TextBox();

        public frmAddOrgUnit()
        {
            TableLayoutPanel table = FieldTable.Create(this);
            FieldTable.AddRow(table, "STR_NAME", txtName);
            FieldTable.AddRow(table, "STR_DESCRIPTION", txtDescription);
        }

        /// <summary>
        /// Chains to this() so the field rows exist before the parent is stored.
        /// </summary>
        public frmAddOrgUnit(IOrganizationUnit parent)
            : this()
        {
            m_Parent = parent;
        }

        public IOrganizationUnit Unit
        {
            get { return m_Unit; }
        }

        #region IDialogContent Members

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get { return m_WorkspaceDialog; }
            set
            {
                // Unsubscribing from the previous dialog first means only the current dialog's
                // closing is handled, and reassigning the same dialog does not subscribe twice.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                {
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                    m_WorkspaceDialog.Title = cydeNex.Language.GetString("STR_ADD_ORG_UNIT");
                    // Title and description get the same text.
                    m_WorkspaceDialog.Description = cydeNex.Language.GetString("STR_ADD_ORG_UNIT");
                }
            }
        }

        public Size DialogSize
        {
            get { return new Size(400, 120); }
        }

        #endregion

        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            // Returns early if another handler has already cancelled or the button is not OK,
            // leaving Unit as it was.
            if (e.Cancel || e.Button != WorkspaceDialogButtons.OK)
                return;
            // A whitespace-only name is rejected with a message, and the dialog stays open.
            if (txtName.Text.Trim().Length == 0)
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_INVALID_NAME"));
                e.Cancel = true;
                return;
            }
            // With "as", a missing or mismatched service gives null, and the GetGUID call then
            // throws.
            IGUIDService service = oXPortalServices.Services.GetService(typeof(IGUIDService)) as IGUIDService;
            m_Unit = new OrganizationUnit();
            m_Unit.UMID = service.GetGUID();
            // The unit's ID is the same value as its UMID.
            m_Unit.ID = m_Unit.UMID;
            m_Unit.Name = txtName.Text.Trim();
            m_Unit.Description = txtDescription.Text;
            // Only the link to the parent is set here; nothing is added to the parent's Units.
            m_Unit.Parent = m_Parent;
            m_Unit.Organization = oXPortalManager.Manager.Portal.OrganizationModel.Organization;
        }
    }
}

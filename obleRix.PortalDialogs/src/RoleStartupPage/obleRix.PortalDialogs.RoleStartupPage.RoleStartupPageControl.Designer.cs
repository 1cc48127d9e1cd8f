using System.ComponentModel;
using System.Windows.Forms;
using PortalBuilder.Model;
using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.RoleStartupPage
{
    partial class FrmRoleStartupPage
    {
        
        #region Variables

        private RoleStartupPageGrid m_Grid;
        private IContainer components = null;
        private IWorkspaceDialog m_WorkspaceDialog = null;

        #endregion

        #region Methods

        private void InitializeComponent()
        {
        }

        #endregion
    }
}

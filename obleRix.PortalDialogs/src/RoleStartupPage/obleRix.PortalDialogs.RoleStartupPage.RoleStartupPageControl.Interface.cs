/*
 * Gives the role startup page control its dialog-host members and a builder for it. Setting
 * WorkspaceDialog only stores the host and updates its title and description; no closing event is
 * hooked, so nothing is rolled back when the dialog closes.
 */
using System;
using System.Drawing;
using PortalBuilder.IDE;
using System.Windows.Forms;
using PortalBuilder.Model;

namespace PortalBuilder.PortalDialogs.RoleStartupPage
{
    public partial class FrmRoleStartupPage
    {
        #region Interface

        #region IDialogContent Members

        public Control Control
	    {
		    get  { return this; }
	    }

        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                m_WorkspaceDialog = value;
                OnWorkspaceDialogChanged();
            }
        }

        public Size DialogSize
        {
            get
            {
                // The host is given a fixed size of 300 by 300.
                return new Size(300, 300);
            }
        }
        
        #endregion

        #endregion
    }

    /// <summary>
    /// Both Build overloads return a new FrmRoleStartupPage without using constructor values.
    /// </summary>
    public class FrmRoleStartupPageBuilder : IDEDialogBuilder
    {
        #region Constructor

        public FrmRoleStartupPageBuilder()
        { }

        #endregion

        #region Override

        public override IDialogContent Build()
        {
            return new FrmRoleStartupPage();
        }

        public override IDialogContent Build(object[] constructorValues)
        {
            return new FrmRoleStartupPage();
        }

        public override string Type
        {
            get
            {
                return typeof(IRoleStartupPageDialog).Name;
            }
        }

        #endregion
    }
}

/*
 * Makes the role-list dialog for the dialog factory from a single constructor argument, which is
 * expected to be the role.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using System.Windows.Forms;

namespace PortalBuilder.PortalDialogs.RoleList
{
    public partial class DialogRoleListBuilder : IDEDialogBuilder
    {
        #region IDEDialogBuilder Members

        public override IDialogContent Build(object[] constructorValues)
        {
            // Any count other than one shows a message and returns no dialog. A null array throws
            // here.
            if (constructorValues.Length != 1 ) 
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_WRONG_CONTRUCTOR_PARAM_COUNT_MESSAGE"));
                return null;
            }
            // With "as", an argument that is not a Role becomes null, and that null is passed on
            // to the dialog.
            Role role = constructorValues[0] as Role;
            return new DialogRoleList(role);
        }

        #endregion
    }
}

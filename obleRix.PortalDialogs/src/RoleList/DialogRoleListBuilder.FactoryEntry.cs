/*
 * Lets the IDE dialog factory create the role list, keyed by the name of IRoleListDialog. Build
 * returns a new DialogRoleList with no role preselected.
 */
using System;
using System.Windows.Forms;

using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.RoleList
{
    public partial class DialogRoleListBuilder : IDEDialogBuilder
    {
        public DialogRoleListBuilder()
        {
        }

        public override IDialogContent Build()
        {
            return new DialogRoleList();
        }

        public override string Type
        {
            // The key is the simple name "IRoleListDialog", without its namespace.
            get { return typeof(IRoleListDialog).Name; }
        }
    }
}

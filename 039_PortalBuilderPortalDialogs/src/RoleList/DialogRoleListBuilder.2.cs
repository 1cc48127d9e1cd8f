using System;
using System.Windows.Forms;

using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.RoleList
{
    /// <summary>
    /// Factory entry that opens the role list dialog under the IRoleListDialog type name.
    /// </summary>
    public class DialogRoleListBuilder : IDEDialogBuilder
    {
        public DialogRoleListBuilder()
        {
        }

        public override IDialogContent Build()
        {
            return new DialogRoleList();
        }

        /// <summary>
        /// Constructor values are ignored; the dialog always starts with the current role list.
        /// </summary>
        public override IDialogContent Build(object[] constructorValues)
        {
            return new DialogRoleList();
        }

        public override string Type
        {
            get { return typeof(IRoleListDialog).Name; }
        }
    }
}

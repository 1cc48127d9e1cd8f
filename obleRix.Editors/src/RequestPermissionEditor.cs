/*
 * Opens the request permission dialog on the page or navigation node being edited; the dialog
 * edits its permission items in place and restores them on Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.Editors
{
    public class RequestPermissionEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IRequestPermissions2 permissions = context.Instance as IRequestPermissions2;
            if (permissions == null)
                return value;

            IRequestPermissionDialog dlg = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(IRequestPermissionDialog).Name) as IRequestPermissionDialog;
            using (IWorkspaceDialog workspaceDlg = oXWorkSpace.WorkSpace.CreateDialog(dlg))
            {
                dlg.RequestPermissions2 = permissions;
                workspaceDlg.ShowWorkspaceDialog();
            }
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
    }
}

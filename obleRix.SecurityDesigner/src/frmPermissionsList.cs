/*
 * Modal picker of the portal's permissions: one checked item per tblPermission row. On OK,
 * PermissionCollection holds the checked permissions.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.SecurityDesigner
{
    public class frmPermissionsList : Form
    {
        private CheckedListBox lstPermissions = new CheckedListBox();

        public frmPermissionsList()
        {
            Text = cydeNex.Language.GetString("STR_PERMISSIONS");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 300);
            lstPermissions.SetBounds(8, 8, 304, 248);
            // A single click toggles an item's check mark, so the user does not have to select an
            // item before checking it.
            lstPermissions.CheckOnClick = true;
            Button btnOK = new Button();
            btnOK.Text = cydeNex.Language.GetString("STR_OK");
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(156, 266, 75, 24);
            Button btnCancel = new Button();
            btnCancel.Text = cydeNex.Language.GetString("STR_CANCEL");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(237, 266, 75, 24);
            Controls.AddRange(new Control[] { lstPermissions, btnOK, btnCancel });
            // The buttons' DialogResult values close the modal form. AcceptButton and CancelButton
            // let Enter and Escape do the same as OK and Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;
            // If reading tblPermission fails, the returned exception leaves the constructor, so
            // the caller gets no form.
            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblPermission");
            if (!ret.Sucess)
                throw ret.Exception;
            foreach (IDGRow row in ret.Object.Rows)
            {
                Permission perm = new Permission();
                perm.PermissionID = Convert.ToInt32(row.Item("ID").Value);
                // Convert.ToString turns a null value into an empty string, so a row without a
                // Name or Description still adds its item.
                perm.Name = Convert.ToString(row.Item("Name").Value);
                perm.Description = Convert.ToString(row.Item("Description").Value);
                lstPermissions.Items.Add(perm);
            }
            // The list shows each Permission's Name, but the items themselves stay Permission
            // objects, which the PermissionCollection getter reads back through CheckedItems.
            lstPermissions.DisplayMember = "Name";
        }

        public IPermissionCollection PermissionCollection
        {
            get
            {
                // A new collection is built on every read from the items checked at that moment.
                // It is empty when nothing is checked.
                PermissionCollection permissions = new PermissionCollection();
                foreach (IPermission perm in lstPermissions.CheckedItems)
                    permissions.Add(perm);
                return permissions;
            }
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;

namespace PortalBuilder.PortalManager.SaverLoader
{
    /// <summary>
    /// Base of the commands that create, open, save, close and import a portal. A command is given
    /// the portal file (.pdsr) as its owner; without one it asks the user for it.
    /// </summary>
    public abstract class PortalFileCommand : AbstractCommand
    {
        public const string FILE_FILTER = "Portal (*.pdsr)|*.pdsr";

        protected string AskOpenFile()
        {
            if (Owner is string)
                return (string)Owner;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = FILE_FILTER;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        protected string AskSaveFile()
        {
            if (Owner is string)
                return (string)Owner;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = FILE_FILTER;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Puts the portal file at the head of the recent portals.
        /// </summary>
        protected void AddToRecent(string file)
        {
            IMRUService mru = oXIDEServices.Services.GetService<IMRUService>();
            if (mru != null)
                mru.AddFile(file);
        }

        /// <summary>
        /// Saves the open portal under its file; true when it was written.
        /// </summary>
        protected bool SaveTo(string file)
        {
            IPortalManager manager = oXPortalManager.Manager;
            if (manager.Portal == null)
                return false;
            if (!oXPortalSaver.Saver.Save(manager.PortalDescriptor, file))
                return false;
            manager.IsDirty = false;
            AddToRecent(file);
            return true;
        }

        /// <summary>
        /// With unsaved changes, asks whether to save them: false when the user cancels or the save
        /// fails.
        /// </summary>
        protected bool SaveChangesFirst()
        {
            if (oXPortalManager.Manager.Portal == null || !oXPortalManager.Manager.IsDirty)
                return true;
            DialogResult result = MessageBox.Show(cydeNex.Language.GetString("STR_SAVE_THE_CHANGES"), oXWorkSpace.WorkSpace.Title,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
            if (result == DialogResult.Cancel)
                return false;
            if (result == DialogResult.Yes)
                return (bool)tellaRio.Factory.ExecudeCommand("SavePortal", null);
            return true;
        }
    }

    /// <summary>
    /// Creates a portal with its default data groups in a new file and opens it.
    /// </summary>
    public class NewPortalCommand : PortalFileCommand
    {
        public override object Run()
        {
            if (!SaveChangesFirst())
                return false;
            string file = AskSaveFile();
            if (string.IsNullOrEmpty(file))
                return false;
            PortalDescriptor descriptor = new PortalDescriptor();
            descriptor.Name = Path.GetFileNameWithoutExtension(file);
            foreach (IDataGroup dataGroup in PortalDataModel.CreateDefaultDataGroups())
                descriptor.Portal.DataModel.DataGroups.Add(dataGroup);
            bool loaded = oXPortalManager.Manager.LoadPortal(descriptor, file);
            if (loaded)
            {
                AddDefaultAccounts(oXPortalManager.Manager);
                AddToRecent(file);
            }
            return loaded;
        }

        /// <summary>
        /// Every portal has the built-in roles and accounts, which the security designer keeps:
        /// Administrator in Administrators, and Anonymous, the account of a visitor who has not
        /// logged in, in Anonimous.
        /// </summary>
        static void AddDefaultAccounts(IPortalManager manager)
        {
            string[] accounts = new string[] { UserAccountDefault.Administrator, UserAccountDefault.Anonymous };
            string[] roleNames = RoleDefault.RoleNames;
            for (int i = 0; i < accounts.Length; i++)
            {
                Role role = new Role();
                role.ID = i + 1;
                role.Name = roleNames[i];
                role.Active = true;
                manager.AddRole(role);
                UserAccount account = new UserAccount((i + 1).ToString(), accounts[i]);
                account.Active = true;
                manager.UserAdd(account);
                RoleCollection roles = new RoleCollection();
                roles.Add(role);
                manager.AddUserInRoles(account, roles);
            }
            manager.IsDirty = false;
        }
    }

    /// <summary>
    /// Opens a portal file; a file that doesn't exist leaves no portal open.
    /// </summary>
    public class LoadPortalCommand : PortalFileCommand
    {
        public override object Run()
        {
            if (!SaveChangesFirst())
                return false;
            string file = AskOpenFile();
            if (string.IsNullOrEmpty(file))
                return false;
            bool loaded = oXPortalManager.Manager.LoadPortal(file);
            if (loaded)
                AddToRecent(file);
            return loaded;
        }
    }

    /// <summary>
    /// Saves the open designers that have changes, then the open portal under its file.
    /// </summary>
    public class SavePortalCommand : PortalFileCommand
    {
        public override object Run()
        {
            foreach (IWindowContent content in oXWorkSpace.WorkSpace.WindowContents)
            {
                IModelDesigner designer = content as IModelDesigner;
                if (designer != null && designer.IsDirty && !designer.Save())
                    return false;
            }
            if (oXPortalManager.Manager.Portal == null)
                return true;
            return SaveTo(oXPortalManager.Manager.PortalDescriptorFile);
        }
    }

    /// <summary>
    /// Saves the open portal, with its data, under a new name and folder, and goes on with the
    /// portal there.
    /// </summary>
    public class SaveAsPortalCommand : PortalFileCommand
    {
        public override object Run()
        {
            IPortalManager manager = oXPortalManager.Manager;
            if (manager.Portal == null)
                return false;
            string file = AskSaveFile();
            if (string.IsNullOrEmpty(file))
                return false;
            string oldFile = manager.PortalDescriptorFile;
            manager.PortalDescriptor.Name = Path.GetFileNameWithoutExtension(file);
            if (!oXPortalSaver.Saver.CopyPortalData(oldFile, file) || !SaveTo(file))
                return false;
            return manager.LoadPortal(file);
        }
    }

    /// <summary>
    /// Closes the open portal, asking first to save unsaved changes.
    /// </summary>
    public class ClosePortalCommand : PortalFileCommand
    {
        public override object Run()
        {
            if (!SaveChangesFirst())
                return false;
            // Loading no file unloads the open portal and leaves none.
            oXPortalManager.Manager.LoadPortal(string.Empty);
            return true;
        }
    }

    /// <summary>
    /// Merges another portal into the open one.
    /// </summary>
    public class ImportPortalCommand : PortalFileCommand
    {
        public override object Run()
        {
            if (oXPortalManager.Manager.Portal == null)
                return false;
            string file = AskOpenFile();
            if (string.IsNullOrEmpty(file))
                return false;
            return oXPortalManager.Manager.ImportPortal(file);
        }
    }
}

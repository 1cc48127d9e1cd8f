/*
 * Three IDE commands: creating a user account, editing one, and testing a name for disallowed
 * characters. The two account commands follow one pattern. The factory builds an
 * IUserAccountDialog by its interface name, and the workspace wraps it in a dialog. The portal
 * manager is changed only when the user confirms with OK. The character test stands apart and
 * works on whatever object is set as Owner.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.Base.Factory;
using System.Windows.Forms;

namespace PortalBuilder.Commands
{
    [Command("IDE\\UserAccount\\New\\")]
    public class UserAccountNew : AbstractCommand
    {
        public UserAccountNew()
        { }

        ~UserAccountNew()
        { }

        public override object Run()
        {
            // Stays null unless the dialog is confirmed, so a cancelled dialog makes Run return
            // null.
            IUserAccount account = null;
            IRoleCollection accountRoles = null;
            IUserAccountDialog accountDlg =oXFactory<IDialogContent, IDEDialogBuilder >.Factory.Create(typeof(IUserAccountDialog).Name) as IUserAccountDialog ;
            IWorkspaceDialog wDlg = oXWorkSpace.WorkSpace.CreateDialog(accountDlg);
            if (wDlg.ShowWorkspaceDialog() == DialogResult.OK)
            {
                account = accountDlg.Account;
                accountRoles = accountDlg.AccountRoles;
                oXPortalManager.Manager.UserAdd(account);
                oXPortalManager.Manager.AddUserInRoles(account, accountRoles);
            }

            return account;
        }

    }

    [Command("IDE\\UserAccount\\Edit\\")]
    public class UserAccountEdit : AbstractCommand
    {
        public UserAccountEdit()
        {
        }

        ~UserAccountEdit()
        {
        }

        public override object Run()
        {
            // Owner is the account to edit; its current roles are loaded so the dialog opens with
            // both the account and its roles preset.
            IUserAccount account = this.m_Owner as IUserAccount;
            IRoleCollection accountRoles = oXPortalManager.Manager.UserRoles(account);

            IUserAccountDialog accountDlg = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(IUserAccountDialog).Name) as IUserAccountDialog;
            IWorkspaceDialog wDlg = oXWorkSpace.WorkSpace.CreateDialog(accountDlg);
            accountDlg.Account = account;
            accountDlg.AccountRoles = accountRoles;
            // Run returns true only when the dialog was confirmed and the account and roles were
            // saved, and false on cancel.
            bool res = false;
            if (wDlg.ShowWorkspaceDialog() == DialogResult.OK)
            {
                oXPortalManager.Manager.UserUpdate(account);
                oXPortalManager.Manager.AddUserInRoles(accountDlg.Account, accountDlg.AccountRoles);
                res = true;
            }

            return res;
        }
    }

    [Command("IsContainsInvalidChars")]
    public class IsContainsInvalidChars : AbstractCommand
    {
        /// <summary>
        /// Shared by all instances and built once, on the first Run that gets a non-null Owner. It
        /// holds the path and file-name characters the platform rejects, plus a set of punctuation
        /// and the space.
        /// </summary>
        static List<char> m_InvalidChars = null;

        public IsContainsInvalidChars()
        { }

        ~IsContainsInvalidChars()
        { }


        public override object Run()
        {
            bool res = false;
            if (this.Owner == null)
                return false;

            // Any object is tested through its ToString text; for example "Sales Report" is
            // flagged because of the space.
            string name = this.Owner.ToString();
            if (m_InvalidChars == null)
            {
                m_InvalidChars = new List<char>();
                m_InvalidChars.AddRange(System.IO.Path.GetInvalidPathChars());
                m_InvalidChars.AddRange(System.IO.Path.GetInvalidFileNameChars());
                m_InvalidChars.AddRange(new char[]{'-', '+', '`', '~', '!', '@', '#', 
                    '$', '%', '^', '&', '*', '(', ')', '-', '=', '\\', '|', '{', '}',
                     ';', ':', '\'', '"', '/', '?', '.', '>', ',', '<'
                       ,' ',});
            }
          

            // Returns true at the first listed character found in the name, and false when none
            // occurs; a null Owner returns false before the list is built.
            foreach (char c in m_InvalidChars)
            {
                if (name.IndexOf(c) >= 0)
                {
                    res = true;
                    break;
                }
            }
            return res;
        }

    }

}

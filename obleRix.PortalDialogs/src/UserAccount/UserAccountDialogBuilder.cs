/*
 * Supplies a new user-account dialog to the dialog factory, described by the interface name
 * IUserAccountDialog.
 */
using System;
using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.UserAccount
{
    public class UserAccountDialogBuilder : IDEDialogBuilder
    {
        #region IDEDialogBuilder Members

        public override IDialogContent Build()
        {
            return new UserAccountDialog();
        }

        /// <summary>
        /// The constructor values are ignored, so both overloads give the same fresh dialog.
        /// </summary>
        public override IDialogContent Build(object[] constructorValues)
        {
            return new UserAccountDialog();
        }

        public override string Type
        {
            // Returns just the simple interface name "IUserAccountDialog", with no namespace.
            get { return typeof(IUserAccountDialog).Name; }
        }

        #endregion
    }
}

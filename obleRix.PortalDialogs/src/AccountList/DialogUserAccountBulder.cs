/*
 * Factory builder that makes a new DialogUserAccount on every Build call, ignoring any constructor
 * values, and registers it under the short interface name of IUserAccountListDialog.
 */
using System;

using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.AccountList
{
    public class DialogUserAccountBulder : PortalBuilder.IDE.IDEDialogBuilder
    {
        public DialogUserAccountBulder()
        { }

        #region Factory Method
        public override IDialogContent Build()
        {
            return new DialogUserAccount();
        }

        public override IDialogContent Build(object[] constructorValues)
        {
            return new DialogUserAccount();
        }

        #endregion

        public override string Type
        {
            get { return typeof(IUserAccountListDialog).Name; }
        }

        
    }
}

/*
 * Factory builder that makes a new FrmEditColumn on every Build call, ignoring any constructor
 * values, and registers it under the short interface name of IEditDGColumnDialog.
 */
using System;

using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.EditDGColumn
{
    public class FrmEditColumnBuilder : PortalBuilder.IDE.IDEDialogBuilder
    {
        public FrmEditColumnBuilder()
        { }

        #region Factory Method
        public override IDialogContent Build()
        {
            return new FrmEditColumn();
        }

        public override IDialogContent Build(object[] constructorValues)
        {
            return new FrmEditColumn();
        }

        #endregion

        public override string Type
        {
            get { return typeof(IEditDGColumnDialog).Name; }
        }

        
    }
}

/*
 * Lets the IDE create the data group selection dialog: both Build overloads return a new
 * FrmDataGroup and ignore constructor values, and Type reports the name of ISelectDataGroupDialog.
 */
using System;
using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.SelectDataGroup
{
    public class SelectDataGroupDialogBuilder : IDEDialogBuilder
    {
        #region Constructors

        public SelectDataGroupDialogBuilder()
        { }

        #endregion

        #region Override

        public override IDialogContent Build()
        {
            return new FrmDataGroup();
        }

        public override IDialogContent Build(object[] constructorValues)
        {
            return new FrmDataGroup();
        }


        public override string Type
        {
            get
            {
                return typeof(ISelectDataGroupDialog).Name;
            }
        }

        #endregion
    }
}

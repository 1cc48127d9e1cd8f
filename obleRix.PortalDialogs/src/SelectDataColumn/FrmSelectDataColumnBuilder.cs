/*
 * Factory for the data column selection dialog. Build without arguments creates the form without a
 * data group, while the overload needs an IDataGroup as its first value.
 */
using System;
using PortalBuilder.IDE;
namespace PortalBuilder.PortalDialogs.SelectDataColumn
{
    public class FrmSelectDataColumnBuilder : IDEDialogBuilder
    {
        public FrmSelectDataColumnBuilder()
        {

        }
        public override IDialogContent Build()
        {
            return new FrmSelectDataColumn();
        }
        public override IDialogContent Build(object[] constructorValues)
        {
            Model.IDataGroup ds = null;
            // A null array, an empty array, or a first value that is null or not an IDataGroup all
            // leave ds null and lead to the exception.
            if (constructorValues != null && constructorValues.Length > 0)
                ds = constructorValues[0] as Model.IDataGroup;

            if (ds == null)
                throw new InvalidOperationException("You must past IDataGroup in the constructor");

            return new FrmSelectDataColumn(constructorValues[0] as Model.IDataGroup);
        }

        public override string Type
        {
            get { return typeof(ISelectDGColumnsDialog).Name; }
        }
    }
}

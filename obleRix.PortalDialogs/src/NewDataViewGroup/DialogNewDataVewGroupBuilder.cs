/*
 * Factory that creates the new data view group dialog content. Both Build overloads return a fresh
 * control and ignore any arguments; Type reports the INewDataVewGroupDialog interface name.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.IDE;
namespace PortalBuilder.PortalDialogs.NewDataViewGroup
{
    public class DialogNewDataVewGroupBuilder : IDEDialogBuilder
    {
        public DialogNewDataVewGroupBuilder()
        {

        }
        public override IDialogContent Build()
        {
            return new DialogNewDataVewGroup();
        }


        public override IDE.IDialogContent Build(object[] constructorValues)
        {
            return new DialogNewDataVewGroup();
        }

        public override string Type
        {
            get { return typeof(INewDataVewGroupDialog).Name; }
        }
    }
}

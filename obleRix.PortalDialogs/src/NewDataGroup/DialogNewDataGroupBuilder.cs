/*
 * Lets the IDE dialog factory create the new data group dialog, keyed by the name of
 * INewDataGroupDialog. Each Build call returns a fresh DialogNewDataGroup.
 */
using System;
using System.Windows.Forms;

using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.NewDataGroup
{
    public class DialogNewDataGroupBuilder : IDEDialogBuilder
    {
        public DialogNewDataGroupBuilder()
        {
        }

        public override IDialogContent Build()
        {
            return new DialogNewDataGroup();
        }

        /// <summary>
        /// The constructor values are not passed on, so this returns the same kind of content as
        /// Build().
        /// </summary>
        public override IDialogContent Build(object[] constructorValues)
        {
            return new DialogNewDataGroup();
        }

        public override string Type
        {
            // The key is the simple type name without its namespace, "INewDataGroupDialog".
            get { return typeof(INewDataGroupDialog).Name; }
        }
    }
}

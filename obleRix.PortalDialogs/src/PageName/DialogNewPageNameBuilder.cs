/*
 * Lets the IDE dialog factory create the new page name dialog, keyed by the name of
 * INewPageNameDialog. Both Build overloads return a fresh DialogNewPageName.
 */
using System;

using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.PageName
{
    public class DialogNewPageNameBuilder : IDEDialogBuilder
    {
        public DialogNewPageNameBuilder()
        {
        }

        public override IDialogContent Build()
        {
            return new DialogNewPageName();
        }

        public override IDialogContent Build(object[] constructorValues)
        {
            return new DialogNewPageName();
        }

        public override string Type
        {
            // The key is the simple interface name without its namespace, the same kind of string
            // callers pass to Factory.Create.
            get { return typeof(INewPageNameDialog).Name; }
        }
    }
}

/*
 * The context menus of the process pad: New on the root node; Open, Rename and Delete on a process.
 */
using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace PortalBuilder.ProcessPad
{
    /// <summary>
    /// The path ends in Root\\New, so this item sits in the root node's menu; index 0 is its place
    /// there.
    /// </summary>
    [oXMenuItem("PortalBulder\\ProcessDesigner\\ConextMenu\\Process\\Root\\New\\", 0)]
    public class MenuNewProcess : AbstractMenuCommand
    {
        public MenuNewProcess()
        {
            Text = cydeNex.Language.GetString("STR_NEW_PROCESS");
        }

        /// <summary>
        /// Finds the pad by the name ProcessPad and hands the work to it; if nothing of type
        /// IProcessPad is found under that name, the call throws a NullReferenceException. The
        /// command always returns null.
        /// </summary>
        public override object Run()
        {
            (oXWorkSpace.WorkSpace.Pads["ProcessPad"] as IProcessPad).CreateNewProcess();
            return null;
        }
    }

    /// <summary>
    /// Open, Rename and Delete share the Process path and are ordered by their indexes 0, 1 and 2.
    /// </summary>
    [oXMenuItem("PortalBulder\\ProcessDesigner\\ConextMenu\\Process\\Open\\", 0)]
    public class MenuOpenProcess : AbstractMenuCommand
    {
        public MenuOpenProcess()
        {
            Text = cydeNex.Language.GetString("STR_OPEN_PROCESS");
        }

        public override object Run()
        {
            (oXWorkSpace.WorkSpace.Pads["ProcessPad"] as IProcessPad).OpenProcess();
            return null;
        }
    }

    [oXMenuItem("PortalBulder\\ProcessDesigner\\ConextMenu\\Process\\Rename\\", 1)]
    public class MenuRenameProcess : AbstractMenuCommand
    {
        public MenuRenameProcess()
        {
            Text = cydeNex.Language.GetString("STR_RENAME");
        }

        /// <summary>
        /// No process is passed in; the pad decides which one to rename.
        /// </summary>
        public override object Run()
        {
            (oXWorkSpace.WorkSpace.Pads["ProcessPad"] as IProcessPad).RenameProcess();
            return null;
        }
    }

    [oXMenuItem("PortalBulder\\ProcessDesigner\\ConextMenu\\Process\\Delete\\", 2)]
    public class MenuDeleteProcess : AbstractMenuCommand
    {
        public MenuDeleteProcess()
        {
            Text = cydeNex.Language.GetString("STR_DELETE");
        }

        /// <summary>
        /// As with rename, the pad chooses the process and carries out the delete.
        /// </summary>
        public override object Run()
        {
            (oXWorkSpace.WorkSpace.Pads["ProcessPad"] as IProcessPad).DeleteProcess();
            return null;
        }
    }
}

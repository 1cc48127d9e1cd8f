/*
 * Maps key notifications to workspace window actions: F6 cycles through the open window contents,
 * F4 closes the active window or, with Shift, all of them, Tab shows the window picker form, and
 * F5 is taken without any effect. The class keeps no state of its own and works only through the
 * static WorkSpace, so calls can arrive in any order.
 */
using System;

using System.Windows.Forms;
using PortalBuilder.Base.ShortCut;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
    using static PortalBuilder.IDE.oXWorkSpace;
    public class ShortCutListener : IShortCutListener
    {

        public ShortCutListener()
        {
        }
            ~ShortCutListener()
            {
            }

        void SelectWindowContent(bool next)
        {
            IWorkspaceWindow ws_window = WorkSpace.ActivWindow;
            if (ws_window != null)
            {
                int idx = WorkSpace.WindowContents.IndexOf(ws_window.WindowContent);

                if (next)
                    idx++;
                else
                    idx--;

                // Wraps around at both ends. With three contents, stepping back from index 0 gives
                // 2, and stepping forward from 2 gives 0.
                if (idx < 0)
                    idx = WorkSpace.WindowContents.Count - 1;
                if (idx >= WorkSpace.WindowContents.Count)
                    idx = 0;

                WorkSpace.WindowContents[idx].WorkspaceWindow.SelectWindow();
            }
        }

 
        #region IShortCutListener Members

        public void Notify(Keys key, bool shift, bool ctrl, bool alt)
        {
            switch (key)
            {
                case Keys.F6:
                    // Shift reverses the direction, so plain F6 moves forward and Shift+F6 moves
                    // backward.
                    SelectWindowContent(!shift);
                    break;
                case Keys.F4:
                    if (shift)
                    {
                        WorkSpace.CloseAllWindowContents();
                    }
                    else
                    {
                        // A window may not be active, so this check guards against a null
                        // reference before closing.
                        if (WorkSpace.ActivWindow != null)
                            WorkSpace.ActivWindow.CloseWindow(false);
                    }
                    break;
                case Keys.Tab:
                    FrmSelectActiveWindow.ShowForm();
                    break;
                case Keys.F5:
                    break;
            }
        }

        #endregion
    }
}

/*
 * Registers entries under the main Windows menu: a top-level Windows entry whose Run does nothing,
 * and a submenu builder whose own Run closes every window content in the workspace. The builder's
 * submenu is regenerated from the workspace's current window contents, one OpenWindow entry each.
 * Each time the parent menu pops up, the builder enables itself only while at least one window
 * content exists, and each OpenWindow entry marks itself checked when its window is the active
 * one. Choosing an unchecked entry brings that window to the front.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
    using static PortalBuilder.IDE.cydeNex;
    using static PortalBuilder.IDE.oXWorkSpace;
    [oXMenuItem("PortalBuider\\MainMenu\\Windows\\", 99)]
    public class WindowsMenuItem
        : AbstractMenuCommand
    {
        public WindowsMenuItem()
        {
            Text = Language.GetString("STR_Windows");
            Index = 99;
        }
        ~WindowsMenuItem()
        {
        }
        public override object Run()
        {
            return null;
        }
    }
    [oXMenuItem("PortalBuider\\MainMenu\\Windows\\OpenWindows\\", 1)]
    public class OpenWindowsMenuItem
       : AbstractSubmenuBuilder
    {
        public OpenWindowsMenuItem()
        {
            Text =  Language.GetString("STR_Close_AllWindows");
            Index = 10;
            base.EndSeparator = true;
            m_IsDynamic = true;
            m_AddInParent = true;

        }
        ~OpenWindowsMenuItem()
        {
        }
        public override IMenuCommand[] BuildSubmenu(object owner)
        {
            List<IMenuCommand> cmds = new List<IMenuCommand>();
            // Each entry wraps the content's WorkspaceWindow; if that is null, the entry's Text
            // falls back to the base text and Run does nothing.
            foreach (IWindowContent win in oXWorkSpace.WorkSpace.WindowContents)
                cmds.Add(new OpenWindow(win.WorkspaceWindow));

            // The separator goes above the first generated entry only; with no open windows an
            // empty array is returned.
            if(cmds.Count>0)
                cmds[0].BeginSeparator = true;

            return cmds.ToArray();
        }
        /// <summary>
        /// Diese Methode wird aufgerufen wenn sich das übergeordete Menu öffnet.
        /// </summary>
        public override void OnParentPopup()
        {
            base.OnParentPopup();

            // Disables the close-all command when nothing is open, re-evaluated on every popup.
            if (oXWorkSpace.WorkSpace.WindowContents.Count > 0)
                IsEnabled = true;
            else
                IsEnabled = false;
        }

        /// <summary>
        /// Schließt alle offenen Fenster
        /// </summary>
        /// <returns></returns>
        public override object Run()
        {
            oXWorkSpace.WorkSpace.CloseAllWindowContents();
            return null;
        }

        public class OpenWindow : AbstractMenuCommand
        {
            public OpenWindow(IWorkspaceWindow win)
            {
                // The window is kept in m_Owner and read back through the window property by cast,
                // so an owner that is not an IWorkspaceWindow reads as null.
                m_Owner=win;
            }

            /// <summary>
            /// Wählt das Fenster.
            /// </summary>
            /// <returns></returns>
            public override object Run()
            {
                // Skips selection when the entry is checked, i.e. its window was already active at
                // the last popup.
                if(!(window==null || IsChecked))
                    window.SelectWindow();
               
                return null;
            }

            protected IWorkspaceWindow window
            {
                get
                {
                    return m_Owner as IWorkspaceWindow;
                }
            }

            public override string Text
            {
                get
                {
                    if (window != null)
                        return window.Title;
                    else
                        return base.Text;
                    
                }
                set
                {
                    base.Text = value;
                }
            }
            /// <summary>
            /// Diese Methode wird aufgerufen wenn sich das übergeordete Menu öffnet.
            /// </summary>
            public override void OnParentPopup()
            {
                base.OnParentPopup();

                // Reference comparison against the active window, refreshed each time the parent
                // menu opens.
                if (oXWorkSpace.WorkSpace.ActivWindow == window)
                    IsChecked = true;
                else
                    IsChecked = false;
            }
        }
        
    }
}

/*
 * Starts the IDE shell in-process through Program.Start and drives the returned workspace through
 * its menus, pads and services. Menu commands are found in two ways: by walking the main menu
 * strip recursively (All, then Menu), or through IMenuService by path. Submenu builders produce
 * the dynamic items under View\Layouts and Windows\OpenWindows. The pad tests look inside each
 * pad's WinForms controls, and the keyboard and modal steps call UI.PressKeys and UI.Modal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using obleRix.StartupPage;
using obleRix.Workspace;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using Xunit;

namespace PortalBuilder.Tests.IDEShell
{
    public class WorkspaceTests
    {
        /// <summary>
        /// Depth-first: each item is yielded before the items of its drop-down, and only
        /// ToolStripMenuItem is descended into.
        /// </summary>
        static IEnumerable<ToolStripItem> All(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripMenuItem)
                    foreach (ToolStripItem child in All(((ToolStripMenuItem)item).DropDownItems))
                        yield return child;
            }
        }

        /// <summary>
        /// Matches Path exactly, trailing backslash included, and takes the first hit; First throws
        /// InvalidOperationException when nothing matches.
        /// </summary>
        static IMenuCommand Menu(IWorkspace workspace, string path)
        {
            return All(workspace.MainForm.MainMenuStrip.Items).OfType<IMenuCommand>().First(m => m.Path == path);
        }

        [Fact]
        public void MainWindowHoldsTheShellMenusAndToolbar()
        {
            IWorkspace workspace = Program.Start();
            // Only the strip's top-level items are read, not their submenus.
            string[] menus = workspace.MainForm.MainMenuStrip.Items.OfType<IMenuCommand>().Select(m => m.Path).ToArray();
            // Paths are backslash-separated, so index 2 is the third segment:
            // "PortalBuider\MainMenu\View\" splits into PortalBuider, MainMenu, View and an empty
            // string, giving View. Both the order and the count must match.
            Assert.Equal(new[] { "Edit", "View", "Designers", "Tools", "Windows", "Help" },
                menus.Select(p => p.Split('\\')[2]));
            IToolBarService toolbars = oXIDEServices.Services.GetService<IToolBarService>();
            Assert.NotEmpty(toolbars.HostControl.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()));
        }

        [Fact]
        public void ViewItemHidesAndShowsItsPad()
        {
            IWorkspace workspace = Program.Start();
            IPadContent output = workspace.Pads["OutputPad"];
            IMenuCommand item = Menu(workspace, "PortalBuider\\MainMenu\\View\\OutputPad\\");

            // OnParentPopup is called before each Run, as a menu opening before a click would do.
            // The first Run is expected to hide the pad, and the second to show it again.
            item.OnParentPopup();
            item.Run();
            Assert.False(workspace.WorkspaceLayout.IsPadVisible(output));
            item.OnParentPopup();
            item.Run();
            Assert.True(workspace.WorkspaceLayout.IsPadVisible(output));
        }

        [Fact]
        public void LayoutsItemSwitchesTheLayout()
        {
            IWorkspace workspace = Program.Start();
            IWorkspaceLayout before = workspace.WorkspaceLayout;
            ISubmenuBuilder layouts = (ISubmenuBuilder)oXIDEServices.Services.GetService<IMenuService>().FindMenuCommandByPath("PortalBuider\\MainMenu\\View\\Layouts\\");
            layouts.Path = "PortalBuider\\MainMenu\\View\\Layouts\\";

            // Single requires exactly one layout to be offered. Running it replaces the
            // workspace's layout object, which NotSame checks below.
            IMenuCommand docking = layouts.BuildSubmenu(null).Single();
            docking.Run();

            Assert.Equal("DockingLayout", docking.Text);
            Assert.NotSame(before, workspace.WorkspaceLayout);
            Assert.True(workspace.WorkspaceLayout.IsPadVisible(workspace.Pads["ToolboxPad"]));
        }

        [Fact]
        public void WindowsMenuAndKeysSwitchAndCloseWindows()
        {
            IWorkspace workspace = Program.Start();
            // Starts from no open windows so that the command plus ShowWindowContent give exactly
            // the two windows counted below.
            workspace.CloseAllWindowContents();
            tellaRio.Factory.ExecudeCommand("IDE\\StartupPage\\Show\\", null);
            workspace.ShowWindowContent(new StartupPageWindow());
            Application.DoEvents();
            ISubmenuBuilder open = (ISubmenuBuilder)oXIDEServices.Services.GetService<IMenuService>().FindMenuCommandByPath("PortalBuider\\MainMenu\\Windows\\OpenWindows\\");

            IMenuCommand[] windows = open.BuildSubmenu(null);
            Assert.Equal(2, windows.Length);
            windows[0].Run();
            Application.DoEvents();
            // Running the first built item must make the first window content the active one.
            IWindowContent first = workspace.ActivWindow.WindowContent;
            Assert.Same(workspace.WindowContents[0], first);

            UI.PressKeys("key ctrl+F6", () => workspace.ActivWindow.WindowContent != first);
            Assert.Same(workspace.WindowContents[1], workspace.ActivWindow.WindowContent);
            // Ctrl+Tab opens the switcher on the first window; letting Ctrl go activates it.
            UI.PressKeys("keydown ctrl sleep 0.3 key Tab sleep 0.5 keyup ctrl", () => workspace.ActivWindow.WindowContent == first);
            Assert.Same(first, workspace.ActivWindow.WindowContent);
            // Ctrl+F4 is expected to close the active window, leaving one.
            UI.PressKeys("key ctrl+F4", () => workspace.WindowContents.Count == 1);
            Assert.Single(workspace.WindowContents);

            // Running the OpenWindows command itself, not one of its items, is expected to close
            // every remaining window.
            open.Run();
            Assert.Empty(workspace.WindowContents);
        }

        [Fact]
        public void ToolboxListsThePageControlsByGroup()
        {
            IPadContent toolbox = Program.Start().Pads["ToolboxPad"];
            TreeView tree = toolbox.Control.Controls.OfType<TreeView>().Single();
            // Top-level nodes are groups and their children are items. Each Tag is cast to
            // IToolboxItem, so a node with another kind of Tag would throw here.
            TreeNode button = tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>())
                .Single(n => ((IToolboxItem)n.Tag).Type == typeof(PortalBuilder.Model.CButton));
            Assert.Equal("ACTION_GROUP", ((IToolboxItem)button.Tag).Group);
            // Eight top-level group nodes are expected.
            Assert.Equal(8, tree.Nodes.Count);
        }

        /// <summary>
        /// Minimal IPropertyGridObject that offers one CLabel. Nothing in this class raises its
        /// event, and PropertyGridValueChanged returns null.
        /// </summary>
        class Selection : IPropertyGridObject
        {
            public object Selected = new PortalBuilder.Model.CLabel();
            public System.Collections.IEnumerable GetObjects() { return new[] { Selected }; }
            public object SelectedObject { get { return Selected; } set { Selected = value; } }
            public event EventHandler SelectedGridObjectChanged;
            public PropertyGridValueEventHandler PropertyGridValueChanged { get { return null; } }
        }

        [Fact]
        public void PropertyGridShowsTheObjectTheWindowHandsIt()
        {
            IPropertyGridPad grid = (IPropertyGridPad)Program.Start().Pads["PropertyGridPad"];
            Selection window = new Selection();
            grid.PropertyGridObject = window;
            Assert.Same(window.Selected, grid.SelectedObject);
            Assert.Same(window.Selected, grid.Control.Controls.OfType<PropertyGrid>().Single().SelectedObject);
        }

        [Fact]
        public void HelpMenuShowsTheUpdateDialogAndTheLicenceManager()
        {
            IWorkspace workspace = Program.Start();
            // Each Help item is run inside UI.Modal with the expected form type and an empty
            // handler; only a true result is required.
            Assert.True(UI.Modal<ZalmeDor.UpdateNewVersion.frmUpdate>(() => Menu(workspace, "PortalBuider\\MainMenu\\Help\\Update\\").Run(), f => { }));
            Assert.True(UI.Modal<obleRix.LicenseV2.LicenseGUIService.frmLicecesManager>(() => Menu(workspace, "PortalBuider\\MainMenu\\Help\\Licenci\\").Run(), f => { }));
        }
    }
}

/*
 * Drives the page designer inside the shared workspace. Pages are made through IDE commands and
 * their dialogs. Controls are dropped, clicked, moved and nudged on the browser canvas by calling
 * the canvas's protected event handlers through Invoke. Property editor tabs are filled in while
 * their forms are open. Results are checked on the page model and on the canvas document by UMID,
 * and in the first test again after saving and reloading the portal. Generate confirms the dialogs
 * of page generation commands from a timer, and Dispose resets the status bar after each test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using obleRix.Workspace;
using PageDesigner;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalManager;
using PortalBuilder.IDEServices;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;

namespace PortalBuilder.Tests.Pages
{
    public class PageDesignerTests : IDisposable
    {
        // The tests share one workspace: its status bar is left as the start leaves it.
        public void Dispose()
        {
            // xUnit disposes the test class instance after each test, so this runs once per test.
            oXIDEServices.Services.GetService<IStatusbarService>().SetMessage("Ready.");
        }

        [Fact]
        public void PageDesignerDropsMovesLabelsAndSavesAControl()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders", new DGColumn("Title", "String"));
            manager.AddDataGroup(orders);
            // The New insert page command is run for Orders and its dialog is confirmed with OK;
            // the command returns the new page.
            IPortalPage page = (IPortalPage)Dialog<IDialogContent>(() => tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalInsertPage\\New\\", orders),
                (content, dialog) => dialog.PreformClick(WorkspaceDialogButtons.OK));
            Assert.NotNull(page);
            // Single fails unless exactly one HTML editor is open in the workspace.
            HTMLEditor editor = oXWorkSpace.WorkSpace.WindowContents.OfType<HTMLEditor>().Single();
            // Pending messages are pumped before the canvas document is read, so elements are
            // looked up in what the editor has rendered.
            Application.DoEvents();
            WebBrowserEx canvas = All<WebBrowserEx>(editor).Single();
            // The page's element on the canvas carries the page's UMID as its id.
            Assert.NotNull(canvas.Document.GetElementById(page.UMID));

            // A button dragged from the toolbox onto the canvas, labelled in the property editor.
            DataObject data = new DataObject(new DragTolboxItem(new ToolboxItem(typeof(CButton))));
            // Drag events carry screen coordinates, so the canvas point (150, 120) is converted
            // first.
            Point screen = canvas.PointToScreen(new Point(150, 120));
            // Drag enter comes before the drop, as in a real drag. The form that opens on the drop
            // gets its "create label" box checked before OK.
            Invoke(canvas, "OnDragEnter", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.None));
            Assert.True(UI.Modal<Form>(() => Invoke(canvas, "OnDragDrop", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy)),
                host => { Field<CheckBox>(All<PortalBuilder.PropertyEditors.Base.ucTabGeneral>(host).Single(), "chkCreateLabel").Checked = true; host.DialogResult = DialogResult.OK; }));
            CButton button = page.PortalControls.OfType<CButton>().Single();
            CLabel label = page.PortalControls.OfType<CLabel>().Single();
            // The button's position is relative to the page. With the page at, say, X 10 and Y 5,
            // a drop at (150, 120) gives (140, 115).
            Assert.Equal(new Point(150 - page.X, 120 - page.Y), new Point(button.X, button.Y));
            // The label created with the button is placed 160 pixels to its left; only its X is
            // checked.
            Assert.Equal(button.X - 160, label.X);

            // Moved with the mouse, as design mode does it.
            Rectangle box = canvas.Document.GetElementById(button.UMID).Bounds;
            Point grab = new Point(box.X + 5, box.Y + 5);
            Invoke(canvas, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, grab.X, grab.Y, 0));
            Invoke(canvas, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, grab.X + 40, grab.Y + 30, 0));
            // Down, move by (+40, +30) and up shift the button by exactly that amount, from (140,
            // 115) to (180, 145) in the example above.
            Invoke(canvas, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, grab.X + 40, grab.Y + 30, 0));
            Assert.Equal(new Point(150 - page.X + 40, 120 - page.Y + 30), new Point(button.X, button.Y));
            // The selected button is nudged by the arrow keys, a pixel a press.
            foreach (Keys key in new[] { Keys.Right, Keys.Right, Keys.Up })
                Invoke(canvas, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(key));
            // Two Right presses add 2 to X and one Up takes 1 from Y, so the offsets become +42
            // and +29.
            Assert.Equal(new Point(150 - page.X + 42, 120 - page.Y + 29), new Point(button.X, button.Y));

            // The editor is saved first. Then the portal is saved and loaded again from its
            // descriptor file, whose path is read before the save so the same file is reloaded.
            Assert.True(editor.Save());
            string file = manager.PortalDescriptorFile;
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", file));
            // The reloaded portal is read from the manager, and the page is matched by UMID, which
            // survives the round trip.
            IPortalPage reopened = oXPortalManager.Manager.Portal.PageControlModel.Pages.Cast<IPortalPage>().Single(p => p.UMID == page.UMID);
            Assert.Equal(new Point(button.X, button.Y), reopened.PortalControls.OfType<CButton>().Select(b => new Point(b.X, b.Y)).Single());
            Assert.Equal(label.X, reopened.PortalControls.OfType<CLabel>().Single().X);
        }

        [Fact]
        public void PropertyEditorTabsSetTheTransitionColumnSourceAndLinkOfTheirControl()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders", new DGColumn("Title", "String"));
            DataGroup kinds = Group("Kinds", new DGColumn("Code", "String"), new DGColumn("Name", "String"));
            manager.AddDataGroup(orders);
            manager.AddDataGroup(kinds);
            IPortalPage page = (IPortalPage)Dialog<IDialogContent>(() => tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalInsertPage\\New\\", orders),
                (content, dialog) => dialog.PreformClick(WorkspaceDialogButtons.OK));
            PortalProcess process = new PortalProcess();
            process.ProcessName = "Ordering";
            // The Enter node is made for the new page, so the process tab can find it from the
            // page the button lands on.
            ProcessNode enter = Web.PortalSite.Node("Enter", page);
            enter.Process = process;
            process.Nodes.Add(enter);
            // Both transitions start and end at Enter, and Save is added before Cancel.
            Web.PortalSite.Transition("Save", enter, enter, null);
            Web.PortalSite.Transition("Cancel", enter, enter, null);
            manager.Portal.ProcessModel.ProcessCollection.Add(process);
            HTMLEditor editor = oXWorkSpace.WorkSpace.WindowContents.OfType<HTMLEditor>().Single();

            // Process tab: the page's node is found; its second transition is picked.
            CButton button = new CButton();
            // The handler works on the form that opens while the control is added, and ends it
            // with OK.
            UI.Modal<Form>(() => editor.Add(button), host =>
            {
                ComboBox transitions = Field<ComboBox>(All<PortalBuilder.PropertyEditors.ucProcessEditorTab>(host).Single(), "cmbTransition");
                transitions.SelectedIndex = 1;
                host.DialogResult = DialogResult.OK;
            });
            Assert.Equal(new[] { "Ordering", "Enter", "Cancel" }, new[] { button.Process, button.Node, button.Transition });

            // Data group tab: the field takes the page's data group and is bound to the chosen column.
            CBindEditFiled field = new CBindEditFiled();
            UI.Modal<Form>(() => editor.Add(field), host =>
            {
                PortalBuilder.PropertyEditors.DataGroup.ucTabDataGroup tab = All<PortalBuilder.PropertyEditors.DataGroup.ucTabDataGroup>(host).Single();
                ((TabControl)tab.Parent.Parent).SelectedTab = (TabPage)tab.Parent;
                Application.DoEvents();
                PortalBuilder.PropertyEditors.DataGroup.DataGroupTree tree = All<PortalBuilder.PropertyEditors.DataGroup.DataGroupTree>(tab).Single();
                // Column nodes sit one level under their group nodes. Each group node is prepended
                // to its children, so both levels are searched for Title.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Prepend(n))
                    .OfType<PortalBuilder.PropertyEditors.DataGroup.DataColumnTreeNode>().Single(n => n.DGColumn.Name == "Title");
                ((Button)Field<Control>(tab, "btnBindColumn")).PerformClick();
                host.DialogResult = DialogResult.OK;
            });
            // The field took the page's data group, Orders, rather than Kinds, together with the
            // column bound on the tab.
            Assert.Equal(new[] { "Orders", "Title" }, new[] { field.DataGroup, field.DataColumn });

            // Binding tab: a select box takes its items from another data group's columns.
            CSelectedBox box = new CSelectedBox();
            UI.Modal<Form>(() => editor.Add(box), host =>
            {
                PortalBuilder.PropertyEditors.Bind.ucBindTabPage tab = All<PortalBuilder.PropertyEditors.Bind.ucBindTabPage>(host).Single();
                Field<CheckBox>(tab, "chkIsBind").Checked = true;
                // The source group is chosen as the DataGroup object itself; the value and text
                // columns are found by their exact display text.
                Field<ComboBox>(tab, "cmbSourceDataGroup").SelectedItem = kinds;
                Field<ComboBox>(tab, "cmbSourceValueColumn").SelectedIndex = Field<ComboBox>(tab, "cmbSourceValueColumn").FindStringExact("Code");
                Field<ComboBox>(tab, "cmbSourceTextColumn").SelectedIndex = Field<ComboBox>(tab, "cmbSourceTextColumn").FindStringExact("Name");
                host.DialogResult = DialogResult.OK;
            });
            Assert.Equal(new object[] { true, "Kinds", "Code", "Name" }, new object[] { box.IsBind, box.SourceDataGroup, box.SourceValueColumn, box.SourceTextColumn });

            // Link tab: the target is one of the portal's pages.
            CLinkControl link = new CLinkControl();
            UI.Modal<Form>(() => editor.Add(link), host =>
            {
                ComboBox targets = Field<ComboBox>(All<PortalBuilder.PropertyEditors.LinkControl.ucTabLinkControl>(host).Single(), "cmbTarget");
                // The target list holds page names as strings, and the new page's name must be
                // among them.
                Assert.Contains(page.PageName, targets.Items.Cast<string>());
                targets.SelectedItem = page.PageName;
                host.DialogResult = DialogResult.OK;
            });
            Assert.Equal(page.PageName, link.Target);
        }

        /// <summary>
        /// Runs a page generation command, confirming each of its dialogs (columns, editors, page
        /// name) as it opens with every column picked, and each column's control of the type
        /// given, if one is.
        /// </summary>
        internal static IPortalPage Generate(string command, object owner, string controlType = null)
        {
            // A Forms timer ticks on the UI thread, so its ticks run inside the modal loops of the
            // command's dialogs. Each dialog is confirmed in turn while ExecudeCommand is still
            // running.
            Timer confirm = new Timer();
            confirm.Interval = 300;
            confirm.Tick += delegate
            {
                // The open dialogs are copied to a list first, since clicking OK closes a dialog
                // and would change Application.OpenForms while it is being enumerated.
                foreach (WorkspaceDialog dialog in Application.OpenForms.OfType<WorkspaceDialog>().Where(d => d.Visible && d.Modal).ToList())
                {
                    // List boxes with selection turned off are skipped, since SetSelected throws
                    // on them.
                    foreach (ListBox columns in All<ListBox>(dialog).Where(l => l.SelectionMode != SelectionMode.None))
                        for (int i = 0; i < columns.Items.Count; i++)
                            columns.SetSelected(i, true);
                    // With no control type given, the grid's combo cells keep the defaults each
                    // dialog offers.
                    if (controlType != null)
                        foreach (DataGridView grid in All<DataGridView>(dialog))
                            foreach (DataGridViewRow row in grid.Rows)
                                foreach (DataGridViewComboBoxCell cell in row.Cells.OfType<DataGridViewComboBoxCell>())
                                    cell.Value = controlType;
                    dialog.PreformClick(WorkspaceDialogButtons.OK);
                }
            };
            confirm.Start();
            IPortalPage page = (IPortalPage)tellaRio.Factory.ExecudeCommand(command, owner);
            // The timer is disposed once the command returns, so it confirms no dialogs of later
            // commands.
            confirm.Dispose();
            return page;
        }

        [Fact]
        public void InsertPageFromADataGroupHasLabelsEditorsAndASaveButtonABlankPageNoneAndAPreviewPageFromAViewAGrid()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders", new DGColumn("Title", "String"), new DGColumn("Amount", "Int32"));
            manager.AddDataGroup(orders);
            IPortalPage page = Generate("IDE\\Pages\\PortalInsertPage\\NewByTemplate\\", orders);
            // The expected controls are a leading label, then a label and a bound edit field for
            // each of the two columns, then a save button: six in all.
            Assert.Equal(new[] { "CLabel", "CLabel", "CBindEditFiled", "CLabel", "CBindEditFiled", "CButton" }, page.PortalControls.Cast<IPortalControl>().Select(c => c.Type));
            // Generated pages open their own editor, and the one whose model is this page is
            // picked.
            HTMLEditor editor = oXWorkSpace.WorkSpace.WindowContents.OfType<HTMLEditor>().Single(e => e.Model == page);
            Application.DoEvents();
            WebBrowserEx canvas = All<WebBrowserEx>(editor).Single();
            Assert.All(page.PortalControls.Cast<IPortalControl>(), c => Assert.NotNull(canvas.Document.GetElementById(c.UMID)));

            // A blank select page on the data group picked in the dialog.
            Processes.ProcessTests.Dialogs(() => tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalSelectPage\\Blank\\", null), dialog =>
            {
                ListBox groups = All<ListBox>(dialog.DialogContent.Control).Single();
                groups.SelectedItem = groups.Items.Cast<IDataGroup>().Single(g => g.Name == "Orders");
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            }, dialog => dialog.PreformClick(WorkspaceDialogButtons.OK));
            IPortalSelectPage blank = manager.Portal.PageControlModel.Pages.OfType<IPortalSelectPage>().Single();
            Assert.Equal("Orders", blank.DataGroup);
            Assert.Empty(blank.PortalControls);

            // A preview page from a view lists the view's columns in a grid over the view.
            DataViewGroup view = new DataViewGroup();
            view.Name = "OrderTitles";
            view.DataGroups.Add(orders);
            ((IDataViewGroup)view).DGColumns.Add(orders["Title"]);
            view.Aliases.Add("Orders.Title", "OrderTitle");
            view.LeadingDataGroup = "Orders";
            manager.AddDataViewGroup(view);
            IPortalPage preview = Generate("IDE\\Pages\\PortalPreviewPage\\DataGroupView\\NewByTemplate\\", view);
            IPortalGridView grid = preview.PortalControls.OfType<IPortalGridView>().Single();
            // The grid is bound to the view by the view's name, and its column uses the alias
            // "OrderTitle" rather than the column name Title.
            Assert.Equal("OrderTitles", grid.DataGroup);
            Assert.Equal(new[] { "OrderTitle" }, grid.GridColumns.Select(c => c.DataColumn));
        }

        [Fact]
        public void ClickedControlIsCopiedPastedDeletedAndTheDeleteUndone()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders", new DGColumn("Title", "String"));
            manager.AddDataGroup(orders);
            IPortalPage page = (IPortalPage)Dialog<IDialogContent>(() => tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalInsertPage\\New\\", orders),
                (content, dialog) => dialog.PreformClick(WorkspaceDialogButtons.OK));
            HTMLEditor editor = oXWorkSpace.WorkSpace.WindowContents.OfType<HTMLEditor>().Single();
            // Cancel only dismisses the form; the button is still on the page, as the lines below
            // find it there.
            Action<Form> close = host => host.DialogResult = DialogResult.Cancel;
            UI.Modal<Form>(() => editor.Add(new CButton()), close);
            Application.DoEvents();
            WebBrowserEx canvas = All<WebBrowserEx>(editor).Single();
            CButton button = page.PortalControls.OfType<CButton>().Single();

            // A click on its box selects the button; the copy is pasted as a new control.
            Rectangle box = canvas.Document.GetElementById(button.UMID).Bounds;
            // Down and up at one point, with no move between them, select the button rather than
            // drag it.
            Invoke(canvas, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, box.X + 5, box.Y + 5, 0));
            Invoke(canvas, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, box.X + 5, box.Y + 5, 0));
            Assert.Equal(button.UMID, ((IPortalControl)editor.SelectedElement).UMID);
            Assert.True(editor.AllowCopy);
            editor.Copy();
            // Paste runs under the same handler, so its form is also closed with Cancel.
            UI.Modal<Form>(() => editor.Paste(), close);
            CButton[] buttons = page.PortalControls.OfType<CButton>().ToArray();
            Assert.Equal(2, buttons.Length);
            Assert.NotEqual(buttons[0].UMID, buttons[1].UMID);
            // The copy gets its own UMID and ModelName, so the page holds no duplicates.
            Assert.NotEqual(buttons[0].ModelName, buttons[1].ModelName);

            // The selected button is deleted; undo brings it back and redo deletes it again.
            editor.Delete();
            Assert.DoesNotContain(page.PortalControls.Cast<IPortalControl>(), c => c.UMID == button.UMID);
            editor.Undo();
            Assert.Contains(page.PortalControls.Cast<IPortalControl>(), c => c.UMID == button.UMID);
            editor.Redo();
            Assert.Single(page.PortalControls.OfType<CButton>());
        }

        internal static void Invoke(Control control, string method, EventArgs e)
        {
            // The method is found by name among non-public instance methods whose only parameter
            // is exactly the event args' runtime type. If none matches, GetMethod gives null and
            // the call throws NullReferenceException.
            control.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }
    }
}

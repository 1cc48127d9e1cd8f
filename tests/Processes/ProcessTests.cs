/*
 * Drives the Process pad and the process designer end to end. It creates, renames, opens and
 * deletes processes, draws nodes and links on the diagram, and configures a transition's actions
 * through their dialogs. PortalWithPages sets up a data group Orders with an insert page and a
 * preview page, and NewProcess opens a designer on a new process. DrawNode, Link and AddAction
 * build diagrams by driving the toolbar, simulated mouse drags and the dialog each step opens.
 * Most tests then save, close and reload the portal to check that what was drawn or configured
 * survives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using obleRix.Diagram;
using obleRix.SetRowValuesAction;
using obleRix.Workspace;
using PortalBuilder.Actions;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;
using PortalBuilder.PortalManager;
using PortalBuilder.ProcessDesigner;
using PortalBuilder.ProcessPad;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;
using static PortalBuilder.Tests.Pages.PageDesignerTests;
using static PortalBuilder.Tests.Pages.PagesPadTests;
using static PortalBuilder.Tests.Layout.LayoutAndNavigationTests;

namespace PortalBuilder.Tests.Processes
{
    public class ProcessTests
    {
        static TreeView Tree()
        {
            return All<TreeView>(oXWorkSpace.WorkSpace.Pads["ProcessPad"].Control).Single();
        }

        static TreeNode Node(string text)
        {
            // Only the root's direct children are searched. Single throws if no process, or more
            // than one, has this label.
            return Tree().Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        static ucProcessDesigner Designer()
        {
            // Single fails when no designer or more than one is open. Several tests rely on this
            // to check that a window was reused or closed.
            return oXWorkSpace.WorkSpace.WindowContents.OfType<ucProcessDesigner>().Single();
        }

        // A portal with the data group Orders, an insert page and a preview page of it.
        static IPortalManager PortalWithPages()
        {
            IPortalManager manager = NewPortal();
            // Report is the column typed FileType. The action dialogs later offer it by name, and
            // the Word report action preselects it as the row file.
            manager.AddDataGroup(Group("Orders", new DGColumn("Report", "FileType")));
            PortalInsertPage insert = new PortalInsertPage();
            insert.PageName = "NewOrder";
            insert.DataGroup = "Orders";
            manager.AddPage(insert);
            PortalPreviewPage preview = new PortalPreviewPage();
            preview.PageName = "Orders";
            preview.DataGroup = "Orders";
            manager.AddPage(preview);
            return manager;
        }

        // New process from the root's context menu, as the pad's dialog names it.
        static IPortalProcess NewProcess(string name)
        {
            // The form's single TextBox takes the name and its accept button confirms it. The test
            // asserts that the frmNewProcess appeared and was handled.
            Assert.True(UI.Modal<frmNewProcess>(() => Menu(@"PortalBulder\ProcessDesigner\ConextMenu\Process\Root\New\").Run(), form =>
            {
                All<TextBox>(form).Single().Text = name;
                form.AcceptButton.PerformClick();
            }));
            // The new designer's window is activated through the message loop, as in the IDE.
            Application.DoEvents();
            return oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection[name];
        }

        static void Mouse(Control control, string method, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // Calls the control's mouse handler, named by method, with a single click of the given
            // button at (x, y) in the control's own coordinates, without moving the real mouse.
            Invoke(control, method, new MouseEventArgs(button, 1, x, y, 0));
        }

        static void Drag(Control control, int x1, int y1, int x2, int y2)
        {
            // A press, one move and a release are all the designer sees of the drag; no
            // intermediate points are sent between the start and end points.
            Mouse(control, "OnMouseDown", x1, y1);
            Mouse(control, "OnMouseMove", x2, y2);
            Mouse(control, "OnMouseUp", x2, y2);
        }

        // Clicks the item of the IDE's toolbar, or of one of its drop-downs, that has the text.
        static void Toolbar(string text)
        {
            IEnumerable<ToolStripItem> items = oXIDEServices.Services.GetService<IToolBarService>().HostControl.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>());
            // Only one level of drop-down items is added, so an item in a sub-menu of a drop-down
            // is not found.
            items = items.Concat(items.OfType<ToolStripDropDownItem>().SelectMany(d => d.DropDownItems.Cast<ToolStripItem>()));
            ToolStripItem item = items.FirstOrDefault(i => i.Text == text || i.ToolTipText == text);
            // On failure, the message lists every item as type:text:tooltip joined by |, showing
            // what the toolbar offered instead.
            Assert.True(item != null, string.Join("|", items.Select(i => i.GetType().Name + ":" + i.Text + ":" + i.ToolTipText)));
            item.PerformClick();
        }

        // Draws a node rectangle; the node dialog binds it to the page (or to none) and answers.
        static void DrawNode(Designer diagram, int x, int y, string page, WorkspaceDialogButtons answer)
        {
            Toolbar(cydeNex.Language.GetString("STR_NODE"));
            // The rectangle is 150 by 80 from (x, y), so DrawNode at (20, 20) spans (20, 20) to
            // (170, 100). SingleOrDefault leaves SelectedItem null when page is null, which binds
            // the node to no page.
            Dialog<frmSelectPage>(() => { Drag(diagram, x, y, x + 150, y + 80); return null; }, (content, dialog) =>
            {
                ComboBox pages = Field<ComboBox>(content, "cmbPages");
                pages.SelectedItem = pages.Items.Cast<IPortalPage>().SingleOrDefault(p => p.PageName == page);
                dialog.PreformClick(answer);
            });
        }

        [Fact]
        public void ProcessPadCreatesOpensRenamesAndDeletesProcesses()
        {
            IPortalManager manager = NewPortal();
            IPortalProcess orders = NewProcess("Orders");
            Assert.Equal("PortalProcess", orders.Type);
            Assert.Same(orders, Designer().Model);
            Assert.Equal("Orders", Node("Orders").Text);
            // Each process is kept in its own XML file, named after its UMID, under the portal's
            // Designer\Processes folder. The file exists as soon as the process does.
            string file = Path.Combine(manager.PortalDirectory, "Designer", "Processes", orders.UMID + ".xml");
            Assert.True(File.Exists(file));

            // An existing name is refused by the dialog, which stays open.
            Assert.True(UI.Modal<frmNewProcess>(() => Menu(@"PortalBulder\ProcessDesigner\ConextMenu\Process\Root\New\").Run(), form =>
            {
                All<TextBox>(form).Single().Text = "Orders";
                Assert.True(UI.Modal<Form>(() => form.AcceptButton.PerformClick(), box => { }));
                Assert.Equal(DialogResult.None, form.DialogResult);
            }));
            Assert.Single(manager.Portal.ProcessModel.ProcessCollection);

            // Rename in place: unique names only.
            oXWorkSpace.WorkSpace.CloseAllWindowContents();
            IPortalProcess sales = NewProcess("Sales");
            oXWorkSpace.WorkSpace.CloseAllWindowContents();
            TreeNode node = Node("Orders");
            Tree().SelectedNode = node;
            // Renaming to the existing name Sales is refused with a message box, and the process
            // keeps the name Orders. A unique name is taken at once.
            Assert.True(UI.Modal<Form>(() => Rename(node, "Sales"), box => { }));
            Assert.Equal("Orders", orders.ProcessName);
            Rename(node, "Shipping");
            Assert.Equal("Shipping", orders.ProcessName);

            // Enter opens the selected process; a second Enter reuses its designer.
            Tree().SelectedNode = Tree().Nodes[0].Nodes[0];
            Invoke(Tree(), "OnKeyPress", new KeyPressEventArgs('\r'));
            Invoke(Tree(), "OnKeyPress", new KeyPressEventArgs('\r'));
            Assert.Same(orders, Designer().Model);

            // Delete asks first; No keeps the process, Yes removes it, its diagram and its window.
            UI.Modal<Form>(() => Invoke(Tree(), "OnKeyPress", new KeyPressEventArgs('.')), box => box.DialogResult = DialogResult.No);
            Assert.Equal(2, manager.Portal.ProcessModel.ProcessCollection.Cast<IPortalProcess>().Count());
            Tree().SelectedNode = Node("Shipping");
            UI.Modal<Form>(() => Menu(@"PortalBulder\ProcessDesigner\ConextMenu\Process\Delete\").Run(), box => box.DialogResult = DialogResult.Yes);
            Assert.Same(sales, manager.Portal.ProcessModel.ProcessCollection.Cast<IPortalProcess>().Single());
            Assert.False(File.Exists(file));
            Assert.Empty(oXWorkSpace.WorkSpace.WindowContents.OfType<ucProcessDesigner>());
        }

        [Fact]
        public void ProcessDesignerDrawsNodesAndATransitionAndReopensThemEqual()
        {
            IPortalManager manager = PortalWithPages();
            IPortalProcess process = NewProcess("Ordering");
            ucProcessDesigner designer = Designer();
            Designer diagram = designer.DiagramDesigner;

            // Cancel removes the rectangle; OK binds a node to the page.
            DrawNode(diagram, 20, 20, "NewOrder", WorkspaceDialogButtons.Cancel);
            Assert.Equal(0, diagram.Document.Elements.Count);
            Assert.Empty(process.Nodes);
            DrawNode(diagram, 20, 20, "NewOrder", WorkspaceDialogButtons.OK);
            DrawNode(diagram, 300, 20, "Orders", WorkspaceDialogButtons.OK);
            DrawNode(diagram, 20, 300, null, WorkspaceDialogButtons.OK);
            IProcessNode[] nodes = process.Nodes.Cast<IProcessNode>().ToArray();
            Assert.Equal(new[] { "NewOrder", "Orders", null }, nodes.Select(n => n.Page == null ? null : n.Page.PageName));
            Assert.Equal(3, nodes.Select(n => n.Name).Distinct().Count());

            // A transition needs pages at both ends.
            Toolbar(cydeNex.Language.GetString("STR_STRAIGHT_LINK"));
            // The drag runs from inside NewOrder to inside the node with no page. The link is
            // refused with a message box, and the diagram keeps only its three nodes.
            Assert.True(UI.Modal<Form>(() => Drag(diagram, 90, 60, 90, 340), box => { }));
            Assert.Equal(3, diagram.Document.Elements.Count);

            Toolbar(cydeNex.Language.GetString("STR_STRAIGHT_LINK"));
            // This drag ends inside Orders, so both ends have pages and the transition dialog
            // opens. OK adds the transition to the start node and attaches it to the link element
            // as its DesignerModel.
            Dialog<frmAddTransition>(() => { Drag(diagram, 90, 60, 370, 60); return null; }, (content, dialog) =>
            {
                Assert.Contains("ActionSetRowValues", All<ComboBox>(content).Single().Items.Cast<string>());
                Assert.Contains("Word Report", All<ComboBox>(content).Single().Items.Cast<string>());
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            INodeTransition transition = nodes[0].TransitionCollection.Cast<INodeTransition>().Single();
            Assert.Same(nodes[1], transition.EndNode);
            BaseLinkElement link = diagram.Document.Elements.OfType<BaseLinkElement>().Single();
            Assert.Same(transition, link.DesignerModel);

            // Undo removes the link and its transition; redo brings both back.
            designer.Undo();
            Assert.Empty(diagram.Document.Elements.OfType<BaseLinkElement>());
            Assert.Empty(nodes[0].TransitionCollection);
            designer.Redo();
            Assert.Same(transition, diagram.Document.Elements.OfType<BaseLinkElement>().Single().DesignerModel);
            Assert.Same(transition, nodes[0].TransitionCollection.Cast<INodeTransition>().Single());

            // A node moved with the mouse is saved where it was dropped.
            Drag(diagram, 100, 340, 140, 360);
            Assert.Equal(new System.Drawing.Point(60, 320), diagram.Document.Elements[2].Location);

            // The portal saved, closed and opened again shows the same diagram.
            string file = Path.Combine(manager.PortalDirectory, "Designer", "Processes", process.UMID + ".xml");
            // The process file is read before the save. After the save, the reload and the
            // reopening it still has the same text, so none of these changes it.
            string saved = File.ReadAllText(file);
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            string descriptor = manager.PortalDescriptorFile;
            // The value returned by Program.Start is used as the workspace whose windows are all
            // closed, so the reopened designer is the only one for Designer() to find.
            Program.Start().CloseAllWindowContents();
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", descriptor));
            Tree().SelectedNode = Node("Ordering");
            ((IProcessPad)oXWorkSpace.WorkSpace.Pads["ProcessPad"]).OpenProcess();
            Assert.Equal(saved, File.ReadAllText(file));
            Document reopened = Designer().DiagramDesigner.Document;
            // The four elements are the three nodes and the link. The node at index 2 keeps its
            // dropped location, and the link shares its transition object with the start node's
            // model.
            Assert.Equal(4, reopened.Elements.Count);
            Assert.Equal(new System.Drawing.Point(60, 320), reopened.Elements[2].Location);
            INodeTransition loaded = ((IProcessNode)reopened.Elements[0].DesignerModel).TransitionCollection.Cast<INodeTransition>().Single();
            Assert.Same(loaded, reopened.Elements.OfType<BaseLinkElement>().Single().DesignerModel);
            Assert.Equal("Orders", loaded.EndNode.Page.PageName);
        }
    
        [Fact]
        public void ProcessDesignerDrawsARightAngleLinkAndACommentAndZooms()
        {
            PortalWithPages();
            NewProcess("Ordering");
            Designer diagram = Designer().DiagramDesigner;
            DrawNode(diagram, 20, 20, "NewOrder", WorkspaceDialogButtons.OK);
            DrawNode(diagram, 300, 200, "Orders", WorkspaceDialogButtons.OK);
            Toolbar(cydeNex.Language.GetString("STR_RIGHTANGLE_LINK"));
            // The Orders node placed at (300, 200) spans to (450, 280), so the drag end (370, 240)
            // lands inside it. The chosen tool decides the link element's type.
            Dialog<frmAddTransition>(() => { Drag(diagram, 90, 60, 370, 240); return null; }, (content, dialog) => dialog.PreformClick(WorkspaceDialogButtons.OK));
            Assert.IsType<RightAngleLinkElement>(diagram.Document.Elements.OfType<BaseLinkElement>().Single());

            Toolbar(cydeNex.Language.GetString("STR_COMMENT_BOX"));
            // A comment box is drawn by a drag alone, with no dialog, unlike a node.
            Drag(diagram, 20, 320, 140, 380);
            Assert.Single(diagram.Document.Elements.OfType<CommentBoxElement>());

            // The zoom item is found by its text, and 50% sets the document's Zoom to 0.5.
            Toolbar("50%");
            Assert.Equal(0.5f, diagram.Document.Zoom);
        }

        // Answers the workspace dialogs that the action opens one after the other.
        internal static void Dialogs(Action run, params Action<WorkspaceDialog>[] looks)
        {
            int next = 0;
            // A Windows Forms timer ticks on the UI thread, whose messages keep being pumped while
            // run shows a modal dialog. This lets each tick inspect the open dialogs.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // The last visible modal WorkspaceDialog is taken as the innermost one. Ticks that
                // find no dialog, or that come after all handlers are used, do nothing.
                WorkspaceDialog dialog = Application.OpenForms.OfType<WorkspaceDialog>().LastOrDefault(f => f.Visible && f.Modal);
                if (dialog == null || next == looks.Length)
                    return;
                // The timer stops while a handler runs, so no tick fires inside a modal loop the
                // handler starts. Handlers are used strictly in order, one per dialog found, with
                // at most one check every 200 ms.
                timer.Stop();
                looks[next++](dialog);
                timer.Start();
            };
            timer.Start();
            run();
            timer.Dispose();
            // After run returns, every handler must have been used, so a dialog that never opened
            // makes this fail.
            Assert.Equal(looks.Length, next);
        }

        static Action<WorkspaceDialog> Name(string name)
        {
            return dialog =>
            {
                // Fills the dialog's single TextBox and confirms, which is all the node menu's
                // name dialogs need.
                All<TextBox>(dialog.DialogContent.Control).Single().Text = name;
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            };
        }

        // Two nodes on the insert and the preview page, joined by a transition whose dialog the look handles.
        static INodeTransition Link(Designer diagram, Action<frmAddTransition> look)
        {
            // The nodes match the layout of the drawing test, so the drag from (90, 60) to (370,
            // 60) starts in NewOrder and ends in Orders. The transition is read back from the only
            // link element.
            DrawNode(diagram, 20, 20, "NewOrder", WorkspaceDialogButtons.OK);
            DrawNode(diagram, 300, 20, "Orders", WorkspaceDialogButtons.OK);
            Toolbar(cydeNex.Language.GetString("STR_STRAIGHT_LINK"));
            Dialog<frmAddTransition>(() => { Drag(diagram, 90, 60, 370, 60); return null; }, (content, dialog) =>
            {
                look(content);
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            return (INodeTransition)diagram.Document.Elements.OfType<BaseLinkElement>().Single().DesignerModel;
        }

        // Adds the action in the transition dialog; its own settings dialog opens at once.
        static void AddAction<T>(frmAddTransition transition, string action, Action<T, WorkspaceDialog> look)
        {
            // Choosing the action and clicking btnAdd opens its settings dialog modally, and
            // Dialog<T> hands that dialog to look.
            All<ComboBox>(transition).Single().SelectedItem = action;
            Dialog<T>(() => { Field<Button>(transition, "btnAdd").PerformClick(); return null; }, look);
        }

        [Fact]
        public void NodeMenuCreatesThePagesOfTheNode()
        {
            IPortalManager manager = PortalWithPages();
            NewProcess("Ordering");
            Designer diagram = Designer().DiagramDesigner;
            DrawNode(diagram, 20, 20, null, WorkspaceDialogButtons.OK);
            IProcessNode node = (IProcessNode)diagram.Document.Elements[0].DesignerModel;

            // The node menu commands receive the node through Owner. NewPage asks only for a name,
            // binds the node to the new page and adds the page to the portal.
            IMenuCommand newPage = Menu(@"PortalBuilder\ProcessDesigner\ConextMenu\ProcessNode\NewPage\");
            newPage.Owner = node;
            IPortalPage page = null;
            Dialogs(() => page = (IPortalPage)newPage.Run(), Name("Shipping"));
            Assert.Equal("Shipping", node.Page.PageName);
            Assert.Contains(node.Page, manager.Portal.PageControlModel.Pages.Cast<IPortalPage>());

            // New insert page, empty: the data group and the name are asked for.
            ISubmenuBuilder insert = (ISubmenuBuilder)Menu(@"PortalBuilder\ProcessDesigner\ConextMenu\ProcessNode\InsterPage\");
            // Submenu index 1 is the entry this test uses for an empty insert page. Its first
            // dialog chooses a data group, where index 0 yields Orders as the check below
            // confirms, and its second asks for the name.
            IMenuCommand empty = insert.BuildSubmenu(node)[1];
            Dialogs(() => empty.Run(), dialog =>
            {
                All<ListBox>(dialog.DialogContent.Control).Single().SelectedIndex = 0;
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            }, Name("Entry"));
            Assert.Equal("Entry", node.Page.PageName);
            Assert.Equal("Orders", Assert.IsAssignableFrom<IPortalInsertPage>(node.Page).DataGroup);
        }

        // Types a value into a value cell of an action dialog, whose combo offers the cell's items
        // and starts with the cell's value.
        static void TypeValue(DataGridViewCell cell, string value)
        {
            // Besides typing, the check inside the editor requires the combo to offer exactly the
            // cell's items and show its current value. A second call on the same cell therefore
            // verifies the value the first call left.
            UI.EditCell(cell, value, editor =>
            {
                Assert.Equal(((ComboCell)cell).Items, ((ComboBox)editor).Items.Cast<object>());
                Assert.Equal(Convert.ToString(cell.Value), editor.Text);
            });
        }

        [Fact]
        public void TransitionActionsAreConfiguredSavedWithThePortalAndCheckedAgainstThePage()
        {
            IPortalManager manager = PortalWithPages();
            NewProcess("Ordering");
            Designer diagram = Designer().DiagramDesigner;
            INodeTransition transition = Link(diagram, content => AddAction<frmActionSetRowValues>(content, "ActionSetRowValues", (values, dialog) =>
            {
                DataGridView grid = All<DataGridView>(values).Single();
                // The row is found by the column name in its first cell, and its second cell holds
                // the value. Typing New and then Done stores Done, which is what comes back after
                // the reload.
                DataGridViewCell report = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Report").Cells[1];
                TypeValue(report, "New");
                TypeValue(report, "Done");
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            }));
            ActionSetRowValues action = Assert.IsType<ActionSetRowValues>(transition.Actions.Cast<IAction>().Single());
            Assert.Equal("Orders", ((ActionSetRowValuesConfig)action.Config).SourceDG);

            // The configuration comes back with the portal.
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            string descriptor = manager.PortalDescriptorFile;
            Program.Start().CloseAllWindowContents();
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", descriptor));
            IProcessNode start = oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection["Ordering"].Nodes.Cast<IProcessNode>().Single(n => n.Page.PageName == "NewOrder");
            IAction loaded = start.TransitionCollection.Cast<INodeTransition>().Single().Actions.Cast<IAction>().Single();
            Assert.Equal("Done", ((ActionSetRowValuesConfig)loaded.Config).DestinationRowsValues["Report"]);

            // A page that supports none of the node's actions is taken only with the transitions dropped.
            Tree().SelectedNode = Node("Ordering");
            ((IProcessPad)oXWorkSpace.WorkSpace.Pads["ProcessPad"]).OpenProcess();
            diagram = Designer().DiagramDesigner;
            // The double click at (60, 50) falls inside the NewOrder node, which spans (20, 20) to
            // (170, 100), and opens its page dialog.
            Dialog<frmSelectPage>(() => { Invoke(diagram, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 60, 50, 0)); return null; }, (content, dialog) =>
            {
                ComboBox pages = Field<ComboBox>(content, "cmbPages");
                pages.SelectedItem = pages.Items.Cast<IPortalPage>().Single(p => p.PageName == "PortalStartupPage");
                // Choosing PortalStartupPage makes OK raise a question. No keeps the node's page
                // and its transition, and the dialog stays open for a second OK. Yes then rebinds
                // the node and drops the transition.
                Assert.True(UI.Modal<Form>(() => dialog.PreformClick(WorkspaceDialogButtons.OK), box => box.DialogResult = DialogResult.No));
                Assert.Single(start.TransitionCollection.Cast<INodeTransition>());
                Assert.True(UI.Modal<Form>(() => dialog.PreformClick(WorkspaceDialogButtons.OK), box => box.DialogResult = DialogResult.Yes));
            });
            Assert.Equal("PortalStartupPage", start.Page.PageName);
            Assert.Empty(start.TransitionCollection.Cast<INodeTransition>());
        }

        [Fact]
        public void InsertIntoAnotherDataGroupMapsItsColumnsAndTheMappingComesBackWithThePortal()
        {
            IPortalManager manager = PortalWithPages();
            // Archive gets the default columns plus Note, yet the mapping grid lists only Note, so
            // the default columns are left out of the mapping.
            manager.AddDataGroup(Group("Archive", DataGroup.CreateDefaultColumns().Cast<DGColumn>().Concat(new[] { new DGColumn("Note", "String") }).ToArray()));
            NewProcess("Ordering");
            Designer diagram = Designer().DiagramDesigner;
            Link(diagram, content => AddAction<frmInsertToOtherDG>(content, "Insert row to other DataGroup", (insert, dialog) =>
            {
                Field<ComboBox>(insert, "cmbDestinationDG").SelectedItem = "Archive";
                DataGridView grid = Field<DataGridView>(insert, "fieldValueGrid");
                // The destination's own columns are offered, not the default ones.
                Assert.Equal(new[] { "Note" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                // Note is mapped to the source's Report column. SourceDG comes back as Orders, the
                // data group of the start node's page.
                TypeValue(grid.Rows[0].Cells[1], "Report");
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            }));

            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            string descriptor = manager.PortalDescriptorFile;
            Program.Start().CloseAllWindowContents();
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", descriptor));
            IProcessNode start = oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection["Ordering"].Nodes.Cast<IProcessNode>().Single(n => n.Page.PageName == "NewOrder");
            InsertOtherDGConfig config = (InsertOtherDGConfig)start.TransitionCollection.Cast<INodeTransition>().Single().Actions.Cast<IAction>().Single().Config;
            Assert.Equal("Orders", config.SourceDG);
            Assert.Equal("Archive", config.DestinationDG);
            Assert.Equal("Report", config.DestinationRowsValues["Note"]);
        }

        [Fact]
        public void WordReportMapsTheTemplatesPlaceholdersAndItsRemovalDeletesTheTemplate()
        {
            IPortalManager manager = PortalWithPages();
            NewProcess("Ordering");
            Designer diagram = Designer().DiagramDesigner;
            string template = Path.Combine(Path.GetTempPath(), "Invoice.doc");
            // The template is plain text containing [Number] twice and [Customer] once. The grid
            // gets one row per distinct placeholder, in the order each first appears.
            File.WriteAllText(template, "Invoice [Number] for [Customer], copy of [Number]");
            INodeTransition transition = Link(diagram, content => AddAction<frmActionWordConfig>(content, "Word Report", (word, dialog) =>
            {
                // The template is chosen in the file dialog and copied into the portal.
                Assert.True(UI.Modal<Form>(() => All<Button>(word).Single(b => b.Name == "btnBrowseWord").PerformClick(), files =>
                {
                    // In the open-file box, the editable combo takes the path and the Open button
                    // confirms it. The chosen file is then copied into the portal's WordReports
                    // folder and stored by file name only.
                    All<ComboBox>(files).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = template;
                    All<Button>(files).First(b => b.Text == "Open").PerformClick();
                }));
                DataGridView grid = All<DataGridView>(word).Single();
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(new object[] { "[Number]", "[Customer]" }, ((ActionComboCell)grid[1, 0]).Items);
                // The single combo preselects Report, the data group's FileType column, which
                // becomes RowFile.
                Assert.Equal("Report", All<ComboBox>(word).Single().SelectedItem);
                TypeValue(grid[1, 0], "[Number]");
                TypeValue(grid[1, 1], "[Customer]");
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            }));
            WordReportConfig config = (WordReportConfig)transition.Actions.Cast<IAction>().Single().Config;
            Assert.Equal("Invoice.doc", config.WordFilePath);
            Assert.Equal("Report", config.RowFile);
            Assert.Equal(new[] { "[Number]", "[Customer]" }, config.ControlWordPairs.Select(p => p.WordToMatch));
            string copy = Path.Combine(manager.PortalDirectory, "WordReports", "Invoice.doc");
            Assert.True(File.Exists(copy));

            // Another template chosen in its settings and then cancelled leaves the action's own.
            string offer = Path.Combine(Path.GetTempPath(), "Offer.doc");
            File.WriteAllText(offer, "Offer [Number]");
            // (235, 60) lies on the link's line between the two nodes, since NewOrder ends at x
            // 170 and Orders starts at 300. The double click there opens the transition dialog
            // again.
            Dialog<frmAddTransition>(() => { Invoke(diagram, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 235, 60, 0)); return null; }, (content, dialog) =>
            {
                All<ListBox>(content).Single().SelectedIndex = 0;
                Dialog<frmActionWordConfig>(() => { Field<Button>(content, "btnConfig").PerformClick(); return null; }, (word, wordDialog) =>
                {
                    Assert.True(UI.Modal<Form>(() => All<Button>(word).Single(b => b.Name == "btnBrowseWord").PerformClick(), files =>
                    {
                        All<ComboBox>(files).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = offer;
                        All<Button>(files).First(b => b.Text == "Open").PerformClick();
                    }));
                    // Cancelling the settings keeps the action on Invoice.doc and leaves Offer.doc
                    // uncopied, even though the transition dialog itself is then confirmed.
                    wordDialog.PreformClick(WorkspaceDialogButtons.Cancel);
                });
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Assert.Equal("Invoice.doc", config.WordFilePath);
            Assert.True(File.Exists(copy));
            Assert.False(File.Exists(Path.Combine(manager.PortalDirectory, "WordReports", "Offer.doc")));

            // Removing the action in the transition dialog deletes the template.
            Dialog<frmAddTransition>(() => { Invoke(diagram, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 235, 60, 0)); return null; }, (content, dialog) =>
            {
                All<ListBox>(content).Single().SelectedIndex = 0;
                // Removing the only action and confirming leaves the transition with no actions
                // and deletes the template copy from WordReports.
                Field<Button>(content, "btnRemove").PerformClick();
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Assert.Empty(transition.Actions.Cast<IAction>());
            Assert.False(File.Exists(copy));
        }
    }
}

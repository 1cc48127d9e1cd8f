using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using obleRix.Diagram;
using obleRix.SetRowValuesAction;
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
            return Tree().Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        static void Rename(TreeNode node, string label)
        {
            node.BeginEdit();
            All<TextBox>(node.TreeView).Single().Text = label;
            node.EndEdit(false);
        }

        static IMenuCommand Menu(string path)
        {
            return oXIDEServices.Services.GetService<IMenuService>().FindMenuCommandByPath(path);
        }

        static ucProcessDesigner Designer()
        {
            return oXWorkSpace.WorkSpace.WindowContents.OfType<ucProcessDesigner>().Single();
        }

        // A portal with the data group Orders, an insert page and a preview page of it.
        static IPortalManager PortalWithPages()
        {
            IPortalManager manager = NewPortal();
            manager.AddDataGroup(Group("Orders"));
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
            Invoke(control, method, new MouseEventArgs(button, 1, x, y, 0));
        }

        static void Drag(Control control, int x1, int y1, int x2, int y2)
        {
            Mouse(control, "OnMouseDown", x1, y1);
            Mouse(control, "OnMouseMove", x2, y2);
            Mouse(control, "OnMouseUp", x2, y2);
        }

        // Clicks the item of the IDE's toolbar, or of one of its drop-downs, that has the text.
        static void Toolbar(string text)
        {
            IEnumerable<ToolStripItem> items = oXIDEServices.Services.GetService<IToolBarService>().HostControl.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>());
            items = items.Concat(items.OfType<ToolStripDropDownItem>().SelectMany(d => d.DropDownItems.Cast<ToolStripItem>()));
            ToolStripItem item = items.FirstOrDefault(i => i.Text == text || i.ToolTipText == text);
            Assert.True(item != null, string.Join("|", items.Select(i => i.GetType().Name + ":" + i.Text + ":" + i.ToolTipText)));
            item.PerformClick();
        }

        // Draws a node rectangle; the node dialog binds it to the page (or to none) and answers.
        static void DrawNode(Designer diagram, int x, int y, string page, WorkspaceDialogButtons answer)
        {
            Toolbar("Node");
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
            Toolbar("Straight link");
            Assert.True(UI.Modal<Form>(() => Drag(diagram, 90, 60, 90, 340), box => { }));
            Assert.Equal(3, diagram.Document.Elements.Count);

            Toolbar("Straight link");
            Dialog<frmAddTransition>(() => { Drag(diagram, 90, 60, 370, 60); return null; }, (content, dialog) =>
            {
                Assert.Equal(new[] { "ActionSetRowValues", "Word Report" }, All<ComboBox>(content).Single().Items.Cast<string>().OrderBy(s => s));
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
            string saved = File.ReadAllText(file);
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            string descriptor = manager.PortalDescriptorFile;
            Program.Start().CloseAllWindowContents();
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", descriptor));
            Tree().SelectedNode = Node("Ordering");
            ((IProcessPad)oXWorkSpace.WorkSpace.Pads["ProcessPad"]).OpenProcess();
            Assert.Equal(saved, File.ReadAllText(file));
            Document reopened = Designer().DiagramDesigner.Document;
            Assert.Equal(4, reopened.Elements.Count);
            Assert.Equal(new System.Drawing.Point(60, 320), reopened.Elements[2].Location);
            INodeTransition loaded = ((IProcessNode)reopened.Elements[0].DesignerModel).TransitionCollection.Cast<INodeTransition>().Single();
            Assert.Same(loaded, reopened.Elements.OfType<BaseLinkElement>().Single().DesignerModel);
            Assert.Equal("Orders", loaded.EndNode.Page.PageName);
        }
    }
}

/*
 * Drives the Pages pad of a newly created portal through its UI and checks the model behind it.
 * Tree finds the pad's single PagesTreeView, Node looks up a page or folder by its label, and
 * Rename edits a label in place the way a user would. The single test uses them in one long
 * sequence whose steps depend on each other. It adds and renames pages, sets permissions and
 * builds a folder, then saves and reloads the portal before copying and deleting.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.Model;
using PortalBuilder.PagesPad;
using PortalBuilder.PortalDialogs.RequestPermission;
using PortalBuilder.PortalManager;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;

namespace PortalBuilder.Tests.Pages
{
    public class PagesPadTests
    {
        static PagesTreeView Tree()
        {
            return All<PagesTreeView>(oXWorkSpace.WorkSpace.Pads["PagesPad"].Control).Single();
        }

        static TreeNode Node(string text)
        {
            // Only the root's children and their children are searched, so a page one folder deep
            // is found but a deeper one is not. Single throws when no label or more than one label
            // matches, so names in a test must stay unique across both levels.
            return Tree().Nodes[0].Nodes.Cast<TreeNode>().Concat(Tree().Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())).Single(n => n.Text == text);
        }

        internal static void Rename(TreeNode node, string label)
        {
            // Selecting first makes the edit apply to this node. The single TextBox inside the
            // tree is the label editor that BeginEdit opens, and EndEdit(false) commits the typed
            // label instead of cancelling it.
            node.TreeView.SelectedNode = node;
            node.BeginEdit();
            All<TextBox>(node.TreeView).Single().Text = label;
            node.EndEdit(false);
        }

        [Fact]
        public void PagesPadShowsRenamesFilesAndDeletesThePages()
        {
            IPortalManager manager = NewPortal();
            IPagesPad pad = (IPagesPad)oXWorkSpace.WorkSpace.Pads["PagesPad"];
            // The tree fills the pad.
            Assert.Equal(((Control)pad).ClientSize, Tree().Size);
            Assert.Equal(4, Node("PortalStartupPage").ImageIndex);
            PortalInsertPage orders = new PortalInsertPage();
            orders.PageName = "Orders";
            orders.UMID = Guid.NewGuid().ToString();
            manager.AddPage(orders);
            Assert.Equal(5, Node("Orders").ImageIndex);

            pad.SelectedPage = orders;
            new MenuPortalStartupPage().Run();
            Assert.Same(orders, manager.Portal.PageControlModel.PortalStartupPage);
            Assert.Equal(7, Node("Orders").ImageIndex);
            Assert.Equal(2, Node("PortalStartupPage").ImageIndex);

            foreach (string refused in new[] { "PortalStartupPage", "Order Lines" })
            {
                // Each refused name raises a modal form, which is closed untouched. The page keeps
                // the name Orders, so the next pass and the later rename still find the node by
                // that label.
                Assert.True(UI.Modal<Form>(() => Rename(Node("Orders"), refused), box => { }));
                Assert.Equal("Orders", orders.PageName);
            }
            Rename(Node("Orders"), "Sales");
            Assert.Equal("Sales", orders.PageName);

            // A new portal's permissions give the page's dialog its Access column, which a click
            // ticks for a role before a click on OK.
            Assert.Equal(DialogResult.OK, Dialog<IDialogContent>(() => { new MenuPermissionItems().Run(); return DialogResult.OK; }, (content, dialog) =>
            {
                RequestPermissionGrid grid = All<RequestPermissionGrid>((Control)content).Single();
                Assert.Equal(new[] { "Access" }, grid.Columns.Cast<DataGridViewColumn>().Skip(1).Select(c => c.HeaderText));
                // The Access column is column 1 of row 0. Its centre in grid coordinates is found
                // by halving the size: a cell at (100, 20) sized 80 by 22 gives (140, 31). That
                // point is turned into screen coordinates for the scripted click, and the OK
                // button's centre is found the same way.
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(1, 0, false);
                System.Drawing.Point point = grid.PointToScreen(new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                Button ok = Field<Button>(dialog, "m_OK");
                System.Drawing.Point button = ok.PointToScreen(new System.Drawing.Point(ok.Width / 2, ok.Height / 2));
                UI.Run(string.Format("mousemove {0} {1} click 1 sleep 0.8 mousemove {2} {3} click 1 sleep 0.5", point.X, point.Y, button.X, button.Y));
            }));

            pad.AddDirectory(Tree().Nodes[0], "Folder");
            Rename(Node("Folder"), "Directory");
            TreeNode folder = Node("Directory");
            TreeNode sales = Node("Sales");
            // Moving the tree node under the folder is what the save records as the page's folder,
            // as the parent check after the reload shows.
            sales.Remove();
            folder.Nodes.Add(sales);
            string file = manager.PortalDescriptorFile;
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", file));
            Assert.Equal("Directory", Node("Sales").Parent.Text);
            IRequestPermissionItem access = oXPortalManager.Manager.Portal.PageControlModel.Pages.Cast<PortalPage>().Single(p => p.PageName == "Sales").PermissionItems.Single();
            Assert.Equal((int)PortalPermissionsEnum.Access, access.PermissionID);
            Assert.Equal(new[] { 1 }, access.Roles.Cast<int>());

            // A copy of the page has its own name and UMID.
            IPortalPage[] pages = oXPortalManager.Manager.Portal.PageControlModel.Pages.Cast<IPortalPage>().ToArray();
            pad.SelectedPage = pages.Single(p => p.PageName == "Sales");
            new MenuCopyPage().Run();
            IPortalPage copy = oXPortalManager.Manager.Portal.PageControlModel.Pages.Cast<IPortalPage>().Except(pages).Single();
            Assert.Equal("Sales_Copy", copy.PageName);
            Assert.NotEqual(pad.SelectedPage.UMID, copy.UMID);

            // After these two deletions, Sales inside Directory is the only page left.
            foreach (IPortalPage deleted in new[] { copy, pages.Single(p => p.PageName == "PortalStartupPage") })
            {
                MenuDelete delete = new MenuDelete();
                delete.Owner = deleted;
                delete.Run();
            }
            // A second page in the folder, which goes with it.
            Tree().SelectedNode = Node("Directory");
            // With the folder node selected, the new page is placed inside it, so Directory holds
            // both Sales and Extra. Deleting the folder then removes both pages from the model and
            // leaves the root with no children.
            oXPortalManager.Manager.AddPage(new PortalPage { PageName = "Extra", UMID = Guid.NewGuid().ToString() });
            Assert.Equal(2, Node("Directory").Nodes.Count);
            pad.DeleteDirectory(Node("Directory"));
            Assert.Empty(oXPortalManager.Manager.Portal.PageControlModel.Pages.Cast<IPortalPage>());
            Assert.Empty(Tree().Nodes[0].Nodes);
        }
    }
}

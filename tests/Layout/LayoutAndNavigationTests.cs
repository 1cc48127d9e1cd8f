/*
 * Drives the IDE's layout designer and navigation designer in-process against a fresh portal from
 * NewPortal. Commands are found through IMenuService by path, or run by name through
 * tellaRio.Factory.ExecudeCommand. Frames are dropped from the Toolbox pad with a mouse drag,
 * while moves and resizes call the controls' protected mouse handlers through Invoke. Each test
 * checks the portal model, not only the controls: frame collections, positions and sizes,
 * navigation nodes and their linked pages, and, for saves, the model after SavePortal and
 * LoadPortal round-trip the descriptor file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using obleRix.NavigationDesigner;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.LayoutDesigner;
using PortalBuilder.LayoutDesigner.Templates;
using PortalBuilder.Model;
using PortalBuilder.PortalManager;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;
using static PortalBuilder.Tests.Pages.PageDesignerTests;
using PortalBuilder.Tests.Pages;

namespace PortalBuilder.Tests.Layout
{
    public class LayoutAndNavigationTests
    {
        internal static IMenuCommand Menu(string path)
        {
            // Returns whatever the menu service finds for the exact path; every path used here
            // ends with a backslash.
            return oXIDEServices.Services.GetService<IMenuService>().FindMenuCommandByPath(path);
        }

        static ucLayoutDesigner OpenLayoutDesigner(IMenuCommand open)
        {
            open.Run();
            // Running Open must leave exactly one ucLayoutDesigner among the workspace's windows;
            // Single throws otherwise.
            return oXWorkSpace.WorkSpace.WindowContents.OfType<ucLayoutDesigner>().Single();
        }

        // Drags a frame of the type from the Toolbox pad onto the layout with the mouse; false when
        // the layout refuses it.
        static bool Drop(ucLayoutDesigner designer, Type frameType, int x, int y)
        {
            oXWorkSpace.WorkSpace.MainForm.Activate();
            TreeView toolbox = All<TreeView>(oXWorkSpace.WorkSpace.Pads["ToolboxPad"].Control).Single();
            // Groups are the top-level nodes and items are their children; exactly one item's
            // IToolboxItem Tag must carry the frame type.
            TreeNode item = toolbox.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).Single(n => ((IToolboxItem)n.Tag).Type == frameType);
            toolbox.SelectedNode = item;
            // Selecting the node, scrolling it into view and pumping messages settle its Bounds
            // before the drag. The drag starts 4 pixels into the node at its vertical middle.
            item.EnsureVisible();
            Application.DoEvents();
            // The drop is judged by the model: the frame count read before the drag is compared
            // with the count after, so a refused drop returns false.
            int frames = oXPortalManager.Manager.Portal.LayoutModel.FrameCollection.Count;
            UI.Drag(toolbox.PointToScreen(new Point(item.Bounds.X + 4, item.Bounds.Y + item.Bounds.Height / 2)), designer.PointToScreen(new Point(x, y)));
            return oXPortalManager.Manager.Portal.LayoutModel.FrameCollection.Count > frames;
        }

        [Fact]
        public void LayoutDesignerDropsMovesRenamesDeletesAndUndoesFrames()
        {
            IPortalManager manager = NewPortal();
            IMenuCommand open = Menu(@"PortalBuider\MainMenu\Designers\Layout\Open\");
            ucLayoutDesigner designer = OpenLayoutDesigner(open);
            open.OnParentPopup();
            // With the designer open, the popup refresh must disable its own Open command.
            Assert.False(open.IsEnabled);

            // Application, menu and language frames only once; information frames any number.
            Assert.True(Drop(designer, typeof(PortalLayoutFrameApplication), 10, 10));
            // A second Application frame is refused, leaving three frames, one Application and two
            // Information, each with a distinct ModelName.
            Assert.False(Drop(designer, typeof(PortalLayoutFrameApplication), 200, 10));
            Assert.True(Drop(designer, typeof(PortalLayoutFrameInformation), 10, 200));
            Assert.True(Drop(designer, typeof(PortalLayoutFrameInformation), 200, 200));
            IPortalLayoutFrame[] frames = manager.Portal.LayoutModel.FrameCollection.ToArray();
            Assert.Equal(3, frames.Length);
            Assert.Equal(3, frames.Select(f => f.ModelName).Distinct().Count());

            // Sub-frames added in the Properties pad's collection editor get names unique in the
            // layout; one moves with the mouse inside its frame.
            ucFrameInfo information = All<ucFrameInfo>(designer).First();
            // Add is clicked twice in the SubFrames collection editor and OK commits, giving the
            // two numbered names checked next.
            EditorsTests.Edit(information, "SubFrames", editor =>
            {
                Button add = All<Button>(editor).Single(b => b.Text == "Add");
                add.PerformClick();
                add.PerformClick();
                All<Button>(editor).Single(b => b.Text == "OK").PerformClick();
            });
            Assert.Equal(new[] { "Sub Frame 1", "Sub Frame 2" }, information.SubFrames.Select(f => f.ModelName));
            IPortalLayoutSubFrameInfo date = information.SubFrames.First();
            ucSubFrameInfo sub = All<ucSubFrameInfo>(information).First();
            Point from = sub.Location;
            // The button goes down at 5,5 and is released at 15,12, a delta of 10,7, so
            // FramePosition must be the old Location plus 10,7.
            Invoke(sub, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Invoke(sub, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 15, 12, 0));
            Invoke(sub, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 15, 12, 0));
            Assert.Equal(new Point(from.X + 10, from.Y + 7), date.FramePosition);

            // The mouse moves a frame; the model follows.
            ucFrame application = All<ucFrame>(designer).Single(f => f.Frame == frames[0]);
            Point start = application.Location;
            // From 5,5 to 45,35 is a move of 40,30. The frame also becomes the designer's
            // selection, which Delete relies on below.
            Invoke(application, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Invoke(application, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 45, 35, 0));
            Invoke(application, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 45, 35, 0));
            Assert.Equal(new Point(start.X + 40, start.Y + 30), frames[0].FramePosition);
            Assert.Same(application, designer.SelectedObject);

            // Dragged by its lower right corner, it is resized instead.
            Size size = application.Size;
            // The grip is 2 pixels inside the lower right corner; pressing there and moving by
            // 20,10 grows FrameSize by 20,10 instead of moving the frame.
            Point grip = new Point(size.Width - 2, size.Height - 2);
            Invoke(application, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, grip.X, grip.Y, 0));
            Invoke(application, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, grip.X + 20, grip.Y + 10, 0));
            Invoke(application, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, grip.X + 20, grip.Y + 10, 0));
            Assert.Equal(new Size(size.Width + 20, size.Height + 10), frames[0].FrameSize);

            // A duplicate name is refused with a message.
            string name = frames[0].ModelName;
            // The modal handler closes the message box; the first frame must keep its old name.
            Assert.True(UI.Modal<Form>(() => application.ModelName = frames[1].ModelName, box => box.Close()));
            Assert.Equal(name, frames[0].ModelName);

            // The selected frame is deleted; undo brings it back, redo deletes it again.
            designer.Delete();
            // Delete removed frames[0] because the mouse steps above selected its control.
            Assert.DoesNotContain(frames[0], manager.Portal.LayoutModel.FrameCollection);
            designer.Undo();
            Assert.Contains(frames[0], manager.Portal.LayoutModel.FrameCollection);
            designer.Redo();
            // Redo deletes it again, leaving the two Information frames.
            Assert.Equal(2, manager.Portal.LayoutModel.FrameCollection.Count);
        }

        [Fact]
        public void LayoutShowsItsBackgroundImageFromThePortalsImagesAndAFramesImageIsPickedIntoThem()
        {
            IPortalManager manager = NewPortal();
            string folder = Path.Combine(manager.PortalDirectory, "Images", "Layout");
            Directory.CreateDirectory(folder);
            using (Bitmap image = new Bitmap(8, 8))
            using (FileStream file = File.Create(Path.Combine(folder, "Back.png")))
                image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            // Only the file name is stored; it is resolved against the portal's Images\Layout
            // folder, as the 8 by 8 size check shows.
            manager.Portal.LayoutModel.BackgroundImagePath = "Back.png";
            ucLayoutDesigner designer = OpenLayoutDesigner(Menu(@"PortalBuider\MainMenu\Designers\Layout\Open\"));
            Assert.Equal(new Size(8, 8), All<ucLayout>(designer).Single().BackgroundImage.Size);

            // A frame's image is picked in the file dialog and copied into the portal's layout
            // images, its spaces made underscores.
            Assert.True(Drop(designer, typeof(PortalLayoutFrameApplication), 10, 10));
            ucFrame frame = All<ucFrame>(designer).Single();
            string name = "pb-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The space in the name is expected to become an underscore in the copy, e.g.
            // "pb-a1b2c3 sky.png" becomes "pb-a1b2c3_sky.png".
            string picture = Path.Combine(Path.GetTempPath(), name + " sky.png");
            using (Bitmap image = new Bitmap(6, 6))
            using (FileStream file = File.Create(picture))
                image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            // The editor's own handler does nothing; the second lambda types the path into the
            // dialog's empty combo box and clicks Open.
            Assert.True(UI.Modal<Form>(() => EditorsTests.Edit(frame, "BackgroundImagePath", picker => { }), dialog =>
            {
                All<ComboBox>(dialog).Single(c => c.Text == "").Text = picture;
                All<Button>(dialog).Single(b => b.Text == "Open").PerformClick();
            }));
            // The source file is deleted before the checks, so the image found afterwards must be
            // the copy in the portal folder.
            File.Delete(picture);
            Assert.Equal(name + "_sky.png", frame.BackgroundImagePath);
            Assert.True(File.Exists(Path.Combine(folder, name + "_sky.png")));
            Assert.Equal(new Size(6, 6), frame.BackgroundImage.Size);
        }

        [Fact]
        public void LayoutSavedAsTemplateLoadsIntoAnotherPortalAndNewEmptiesIt()
        {
            NewPortal();
            ucLayoutDesigner designer = OpenLayoutDesigner(Menu(@"PortalBuider\MainMenu\Designers\Layout\Open\"));
            Drop(designer, typeof(PortalLayoutFrameApplication), 10, 10);
            Drop(designer, typeof(PortalLayoutFrameMenu), 10, 200);
            // A unique name keeps this template apart from others in the application's
            // Templates\Layout folder.
            string template = "t" + Guid.NewGuid().ToString("N");
            IMenuCommand save = Menu(@"PortalBuider\MainMenu\Designers\Layout\SaveAsTemplate\");
            Dialog<DialogSaveAsTemplate>(() => save.Run(), (content, dialog) =>
            {
                Field<TextBox>(content, "txtName").Text = template;
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "Layout", template);
            // Saving writes a folder named after the template, holding an XML file and a PNG of
            // the same name.
            Assert.True(File.Exists(Path.Combine(folder, template + ".xml")));
            Assert.True(File.Exists(Path.Combine(folder, template + ".png")));

            try
            {
                IPortalManager other = NewPortal();
                // A new portal is created before loading, so the Application and Menu frames found
                // afterwards can only come from the template.
                Dialog<DialogSelectTemplate>(() => tellaRio.Factory.ExecudeCommand(@"IDE\Layout\NewFromTemplate\", null), (content, dialog) =>
                {
                    Field<ListBox>(content, "lstTemplates").SelectedItem = template;
                    dialog.PreformClick(WorkspaceDialogButtons.OK);
                });
                Assert.Equal(new[] { typeof(PortalLayoutFrameApplication), typeof(PortalLayoutFrameMenu) }, other.Portal.LayoutModel.FrameCollection.Select(f => f.GetType()));

                Menu(@"PortalBuider\MainMenu\Designers\Layout\New\").Run();
                Assert.Equal(0, other.Portal.LayoutModel.FrameCollection.Count);
            }
            finally
            {
                // The template folder lies under the application's base directory and is removed
                // even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        // Adds nodes under the root with the new node dialog.
        static void AddNodes(ucNavigationDesigner designer, NavigationTree tree, params string[] names)
        {
            foreach (string node in names)
            {
                // The root is reselected before each dialog, so every node goes directly under it,
                // in the order given.
                tree.SelectedNode = tree.Nodes[0];
                Dialog<ucNewNode>(() => tellaRio.Factory.ExecudeCommand("NewNavigationNode", designer), (content, dialog) =>
                {
                    Field<TextBox>(content, "txtName").Text = node;
                    dialog.PreformClick(WorkspaceDialogButtons.OK);
                });
            }
        }

        [Fact]
        public void NavigationNodesAreRenamedInPlaceMovedUnderAnotherGivenAnImageAndLinkedToPagesNoOtherNodeLinks()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders", new DGColumn("Title", "String"));
            manager.AddDataGroup(orders);
            // Two pages are generated from the Orders group, giving the page picker something to
            // offer.
            IPortalPage entry = Generate("IDE\\Pages\\PortalInsertPage\\NewByTemplate\\", orders);
            IPortalPage list = Generate("IDE\\Pages\\PortalPreviewPage\\NewByTemplate\\", orders, "PBStringGridColumn");
            Menu(@"PortalBuider\MainMenu\Designers\NaviagtionDesigner\").Run();
            ucNavigationDesigner designer = oXWorkSpace.WorkSpace.WindowContents.OfType<ucNavigationDesigner>().Single();
            NavigationTree tree = All<NavigationTree>(designer).Single();
            AddNodes(designer, tree, "Shop", "News");
            // tree.Nodes[0] is the root; its first and second children are the nodes just added.
            NavigationTreeNode shop = (NavigationTreeNode)tree.Nodes[0].Nodes[0], news = (NavigationTreeNode)tree.Nodes[0].Nodes[1];

            // Renamed in place; an empty name is refused.
            foreach (string label in new[] { "", "Store" })
            {
                shop.BeginEdit();
                All<TextBox>(tree).Single().Text = label;
                shop.EndEdit(false);
                // The empty label comes first and must leave Shop in the model; Store is then
                // accepted.
                Assert.Equal(label == "" ? "Shop" : label, manager.Portal.NavigationModel.RootNode.Nodes[0].Name);
            }

            // A node dropped on another goes under it.
            Application.DoEvents();
            Point target = tree.PointToScreen(new Point(shop.Bounds.X + 5, shop.Bounds.Y + shop.Bounds.Height / 2));
            // The drop point is 5 pixels into shop's bounds at its vertical middle, converted to
            // screen coordinates for DragEventArgs, with news as the dragged data.
            Invoke(tree, "OnDragDrop", new DragEventArgs(new DataObject(news), 0, target.X, target.Y, DragDropEffects.Move, DragDropEffects.Move));
            INavigationNode root = manager.Portal.NavigationModel.RootNode;
            Assert.Equal(new[] { "Store" }, root.Nodes.Select(n => n.Name));
            Assert.Equal(new[] { "News" }, root.Nodes[0].Nodes.Select(n => n.Name));

            // A node selected in the tree is shown in the Properties pad, whose page picker offers
            // only the pages that no node links yet.
            PropertyGrid properties = All<PropertyGrid>(oXWorkSpace.WorkSpace.Pads["PropertyGridPad"].Control).Single();
            Func<NavigationTreeNode, object> select = node => { tree.SelectedNode = node; return properties.SelectedObject; };
            string[] pages = manager.Portal.PageControlModel.Pages.Cast<IPortalPage>().Select(p => p.PageName).ToArray();
            Assert.Same(shop, select(shop));
            // Before any link exists, every page is offered.
            Assert.Equal(pages, EditorsTests.Offered(properties.SelectedObject, "Page"));
            EditorsTests.Edit(properties.SelectedObject, "Page", picker => ((ListBox)picker).SelectedItem = entry);
            // Once shop links the entry page, news is offered every page except that one.
            Assert.Equal(pages.Where(p => p != entry.PageName), EditorsTests.Offered(select(news), "Page"));
            EditorsTests.Edit(properties.SelectedObject, "Page", picker => ((ListBox)picker).SelectedItem = list);
            // Closed with nothing picked, the picker leaves the node's page.
            EditorsTests.Edit(properties.SelectedObject, "Page", picker => { });

            // The image picker lists the loadable images of the portal's navigation images.
            string images = manager.PortalDirectory + "Images\\Navigation\\";
            Directory.CreateDirectory(images);
            using (Bitmap bitmap = new Bitmap(4, 4))
            using (Stream stream = File.Create(images + "cart.png"))
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            // The text file beside the PNG must be left out, so the picker shows a single entry.
            File.WriteAllText(images + "notes.txt", "not an image");
            // The property grid sets what the picker returns.
            shop.ImagePath = (string)EditorsTests.Edit(shop, "ImagePath", picker =>
            {
                ListBox entries = All<ListBox>(picker).Single();
                Assert.Equal(1, entries.Items.Count);
                entries.SelectedIndex = 0;
            });
            Assert.Equal("cart.png", shop.ImagePath);

            Assert.True(designer.Save());
            string file = manager.PortalDescriptorFile;
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            // The portal is read again from oXPortalManager.Manager after LoadPortal rather than
            // from manager.
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", file));
            INavigationNode store = oXPortalManager.Manager.Portal.NavigationModel.RootNode.Nodes.Cast<INavigationNode>().Single();
            // The reloaded model must keep the rename, the entry link, the image, News under Store
            // and News's link to the list page.
            Assert.Equal(new[] { "Store", entry.PageName, "cart.png", "News", list.PageName }, new[] { store.Name, store.Page.PageName, store.ImagePath, store.Nodes[0].Name, store.Nodes[0].Page.PageName });
        }

        [Fact]
        public void NavigationDesignerAddsDeletesAndSavesNodes()
        {
            IPortalManager manager = NewPortal();
            IMenuCommand open = Menu(@"PortalBuider\MainMenu\Designers\NaviagtionDesigner\");
            open.Run();
            open.OnParentPopup();
            // Once the navigation designer is open, its menu command must be disabled.
            Assert.False(open.IsEnabled);
            ucNavigationDesigner designer = oXWorkSpace.WorkSpace.WindowContents.OfType<ucNavigationDesigner>().Single();
            NavigationTree tree = All<NavigationTree>(designer).Single();
            tree.SelectedNode = tree.Nodes[0];

            AddNodes(designer, tree, "Shop", "News");
            INavigationNode root = manager.Portal.NavigationModel.RootNode;
            Assert.Equal(new[] { "Shop", "News" }, root.Nodes.Select(n => n.Name));

            // The selected node is deleted; the root stays.
            tellaRio.Factory.ExecudeCommand("DeleteNavigationNode", designer);
            tree.SelectedNode = tree.Nodes[0];
            tellaRio.Factory.ExecudeCommand("DeleteNavigationNode", designer);
            Assert.Equal(new[] { "Shop" }, root.Nodes.Select(n => n.Name));

            Assert.True(designer.Save());
            string file = manager.PortalDescriptorFile;
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", file));
            Assert.Equal(new[] { "Shop" }, oXPortalManager.Manager.Portal.NavigationModel.RootNode.Nodes.Select(n => n.Name));
        }
    }
}

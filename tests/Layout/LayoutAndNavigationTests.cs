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

namespace PortalBuilder.Tests.Layout
{
    public class LayoutAndNavigationTests
    {
        internal static IMenuCommand Menu(string path)
        {
            return oXIDEServices.Services.GetService<IMenuService>().FindMenuCommandByPath(path);
        }

        static ucLayoutDesigner OpenLayoutDesigner(IMenuCommand open)
        {
            open.Run();
            return oXWorkSpace.WorkSpace.WindowContents.OfType<ucLayoutDesigner>().Single();
        }

        // Drags a frame of the type from the toolbox onto the layout; false when the layout refuses it.
        static bool Drop(ucLayoutDesigner designer, Type frameType, int x, int y)
        {
            ucLayout layout = All<ucLayout>(designer).Single();
            DataObject data = new DataObject(new DragTolboxItem(new ToolboxItem(frameType)));
            Point screen = designer.PointToScreen(new Point(x, y));
            DragEventArgs e = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.None);
            Invoke(layout, "OnDragEnter", e);
            if (e.Effect == DragDropEffects.None)
                return false;
            Invoke(layout, "OnDragDrop", e);
            return true;
        }

        [Fact]
        public void LayoutDesignerDropsMovesRenamesDeletesAndUndoesFrames()
        {
            IPortalManager manager = NewPortal();
            IMenuCommand open = Menu(@"PortalBuider\MainMenu\Designers\Layout\Open\");
            ucLayoutDesigner designer = OpenLayoutDesigner(open);
            open.OnParentPopup();
            Assert.False(open.IsEnabled);

            // Application, menu and language frames only once; information frames any number.
            Assert.True(Drop(designer, typeof(PortalLayoutFrameApplication), 10, 10));
            Assert.False(Drop(designer, typeof(PortalLayoutFrameApplication), 200, 10));
            Assert.True(Drop(designer, typeof(PortalLayoutFrameInformation), 10, 200));
            Assert.True(Drop(designer, typeof(PortalLayoutFrameInformation), 200, 200));
            IPortalLayoutFrame[] frames = manager.Portal.LayoutModel.FrameCollection.ToArray();
            Assert.Equal(3, frames.Length);
            Assert.Equal(3, frames.Select(f => f.ModelName).Distinct().Count());

            // The mouse moves a frame; the model follows.
            ucFrame application = All<ucFrame>(designer).Single(f => f.Frame == frames[0]);
            Point start = application.Location;
            Invoke(application, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Invoke(application, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 45, 35, 0));
            Invoke(application, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 45, 35, 0));
            Assert.Equal(new Point(start.X + 40, start.Y + 30), frames[0].FramePosition);
            Assert.Same(application, designer.SelectedObject);

            // Dragged by its lower right corner, it is resized instead.
            Size size = application.Size;
            Point grip = new Point(size.Width - 2, size.Height - 2);
            Invoke(application, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, grip.X, grip.Y, 0));
            Invoke(application, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, grip.X + 20, grip.Y + 10, 0));
            Invoke(application, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, grip.X + 20, grip.Y + 10, 0));
            Assert.Equal(new Size(size.Width + 20, size.Height + 10), frames[0].FrameSize);

            // A duplicate name is refused with a message.
            string name = frames[0].ModelName;
            Assert.True(UI.Modal<Form>(() => application.ModelName = frames[1].ModelName, box => box.Close()));
            Assert.Equal(name, frames[0].ModelName);

            // The selected frame is deleted; undo brings it back, redo deletes it again.
            designer.Delete();
            Assert.DoesNotContain(frames[0], manager.Portal.LayoutModel.FrameCollection);
            designer.Undo();
            Assert.Contains(frames[0], manager.Portal.LayoutModel.FrameCollection);
            designer.Redo();
            Assert.Equal(2, manager.Portal.LayoutModel.FrameCollection.Count);
        }

        [Fact]
        public void LayoutShowsItsBackgroundImageFromThePortalsImages()
        {
            IPortalManager manager = NewPortal();
            string folder = Path.Combine(manager.PortalDirectory, "Images", "Layout");
            Directory.CreateDirectory(folder);
            using (Bitmap image = new Bitmap(8, 8))
            using (FileStream file = File.Create(Path.Combine(folder, "Back.png")))
                image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            manager.Portal.LayoutModel.BackgroundImagePath = "Back.png";
            ucLayoutDesigner designer = OpenLayoutDesigner(Menu(@"PortalBuider\MainMenu\Designers\Layout\Open\"));
            Assert.Equal(new Size(8, 8), All<ucLayout>(designer).Single().BackgroundImage.Size);
        }

        [Fact]
        public void LayoutSavedAsTemplateLoadsIntoAnotherPortalAndNewEmptiesIt()
        {
            NewPortal();
            ucLayoutDesigner designer = OpenLayoutDesigner(Menu(@"PortalBuider\MainMenu\Designers\Layout\Open\"));
            Drop(designer, typeof(PortalLayoutFrameApplication), 10, 10);
            Drop(designer, typeof(PortalLayoutFrameMenu), 10, 200);
            string template = "t" + Guid.NewGuid().ToString("N");
            IMenuCommand save = Menu(@"PortalBuider\MainMenu\Designers\Layout\SaveAsTemplate\");
            Dialog<DialogSaveAsTemplate>(() => save.Run(), (content, dialog) =>
            {
                Field<TextBox>(content, "txtName").Text = template;
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "Layout", template);
            Assert.True(File.Exists(Path.Combine(folder, template + ".xml")));
            Assert.True(File.Exists(Path.Combine(folder, template + ".png")));

            try
            {
                IPortalManager other = NewPortal();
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
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void NavigationDesignerAddsDeletesAndSavesNodes()
        {
            IPortalManager manager = NewPortal();
            IMenuCommand open = Menu(@"PortalBuider\MainMenu\Designers\NaviagtionDesigner\");
            open.Run();
            open.OnParentPopup();
            Assert.False(open.IsEnabled);
            ucNavigationDesigner designer = oXWorkSpace.WorkSpace.WindowContents.OfType<ucNavigationDesigner>().Single();
            NavigationTree tree = All<NavigationTree>(designer).Single();
            tree.SelectedNode = tree.Nodes[0];

            foreach (string node in new[] { "Shop", "News" })
            {
                tree.SelectedNode = tree.Nodes[0];
                Dialog<ucNewNode>(() => tellaRio.Factory.ExecudeCommand("NewNavigationNode", designer), (content, dialog) =>
                {
                    Field<TextBox>(content, "txtName").Text = node;
                    dialog.PreformClick(WorkspaceDialogButtons.OK);
                });
            }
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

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
            oXIDEServices.Services.GetService<IStatusbarService>().SetMessage("Ready.");
        }

        [Fact]
        public void PageDesignerDropsMovesLabelsAndSavesAControl()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders", new DGColumn("Title", "String"));
            manager.AddDataGroup(orders);
            IPortalPage page = (IPortalPage)Dialog<IDialogContent>(() => tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalInsertPage\\New\\", orders),
                (content, dialog) => dialog.PreformClick(WorkspaceDialogButtons.OK));
            Assert.NotNull(page);
            HTMLEditor editor = oXWorkSpace.WorkSpace.WindowContents.OfType<HTMLEditor>().Single();
            Application.DoEvents();
            WebBrowserEx canvas = All<WebBrowserEx>(editor).Single();
            Assert.NotNull(canvas.Document.GetElementById(page.UMID));

            // A button dragged from the toolbox onto the canvas, labelled in the property editor.
            DataObject data = new DataObject(new DragTolboxItem(new ToolboxItem(typeof(CButton))));
            Point screen = canvas.PointToScreen(new Point(150, 120));
            Invoke(canvas, "OnDragEnter", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.None));
            Assert.True(UI.Modal<Form>(() => Invoke(canvas, "OnDragDrop", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy)),
                host => { Field<CheckBox>(All<PortalBuilder.PropertyEditors.Base.ucTabGeneral>(host).Single(), "chkCreateLabel").Checked = true; host.DialogResult = DialogResult.OK; }));
            CButton button = page.PortalControls.OfType<CButton>().Single();
            CLabel label = page.PortalControls.OfType<CLabel>().Single();
            Assert.Equal(new Point(150 - page.X, 120 - page.Y), new Point(button.X, button.Y));
            Assert.Equal(button.X - 160, label.X);

            // Moved with the mouse, as design mode does it.
            Rectangle box = canvas.Document.GetElementById(button.UMID).Bounds;
            Point grab = new Point(box.X + 5, box.Y + 5);
            Invoke(canvas, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, grab.X, grab.Y, 0));
            Invoke(canvas, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, grab.X + 40, grab.Y + 30, 0));
            Invoke(canvas, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, grab.X + 40, grab.Y + 30, 0));
            Assert.Equal(new Point(150 - page.X + 40, 120 - page.Y + 30), new Point(button.X, button.Y));

            Assert.True(editor.Save());
            string file = manager.PortalDescriptorFile;
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", file));
            IPortalPage reopened = oXPortalManager.Manager.Portal.PageControlModel.Pages.Cast<IPortalPage>().Single(p => p.UMID == page.UMID);
            Assert.Equal(new Point(button.X, button.Y), reopened.PortalControls.OfType<CButton>().Select(b => new Point(b.X, b.Y)).Single());
            Assert.Equal(label.X, reopened.PortalControls.OfType<CLabel>().Single().X);
        }

        /// <summary>
        /// Runs a page generation command, confirming each of its dialogs (columns, editors, page
        /// name) as it opens with every column picked, and each column's control of the type
        /// given, if one is.
        /// </summary>
        internal static IPortalPage Generate(string command, object owner, string controlType = null)
        {
            Timer confirm = new Timer();
            confirm.Interval = 300;
            confirm.Tick += delegate
            {
                foreach (WorkspaceDialog dialog in Application.OpenForms.OfType<WorkspaceDialog>().Where(d => d.Visible && d.Modal).ToList())
                {
                    foreach (ListBox columns in All<ListBox>(dialog).Where(l => l.SelectionMode != SelectionMode.None))
                        for (int i = 0; i < columns.Items.Count; i++)
                            columns.SetSelected(i, true);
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
            confirm.Dispose();
            return page;
        }

        [Fact]
        public void InsertPageFromADataGroupHasLabelsEditorsAndASaveButton()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders", new DGColumn("Title", "String"), new DGColumn("Amount", "Int32"));
            manager.AddDataGroup(orders);
            IPortalPage page = Generate("IDE\\Pages\\PortalInsertPage\\NewByTemplate\\", orders);
            Assert.Equal(new[] { "CLabel", "CLabel", "CBindEditFiled", "CLabel", "CBindEditFiled", "CButton" }, page.PortalControls.Cast<IPortalControl>().Select(c => c.Type));
            HTMLEditor editor = oXWorkSpace.WorkSpace.WindowContents.OfType<HTMLEditor>().Single(e => e.Model == page);
            Application.DoEvents();
            WebBrowserEx canvas = All<WebBrowserEx>(editor).Single();
            Assert.All(page.PortalControls.Cast<IPortalControl>(), c => Assert.NotNull(canvas.Document.GetElementById(c.UMID)));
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
            Action<Form> close = host => host.DialogResult = DialogResult.Cancel;
            UI.Modal<Form>(() => editor.Add(new CButton()), close);
            Application.DoEvents();
            WebBrowserEx canvas = All<WebBrowserEx>(editor).Single();
            CButton button = page.PortalControls.OfType<CButton>().Single();

            // A click on its box selects the button; the copy is pasted as a new control.
            Rectangle box = canvas.Document.GetElementById(button.UMID).Bounds;
            Invoke(canvas, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, box.X + 5, box.Y + 5, 0));
            Invoke(canvas, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, box.X + 5, box.Y + 5, 0));
            Assert.Equal(button.UMID, ((IPortalControl)editor.SelectedElement).UMID);
            Assert.True(editor.AllowCopy);
            editor.Copy();
            UI.Modal<Form>(() => editor.Paste(), close);
            CButton[] buttons = page.PortalControls.OfType<CButton>().ToArray();
            Assert.Equal(2, buttons.Length);
            Assert.NotEqual(buttons[0].UMID, buttons[1].UMID);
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
            control.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }
    }
}

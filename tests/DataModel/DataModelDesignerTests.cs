using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using obleRix.Workspace;
using PortalBuilder.Base;
using PortalBuilder.DatabaseTreePad;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalDialogs.NewDataGroup;
using PortalBuilder.PortalManager;
using Xunit;

namespace PortalBuilder.Tests.DataModel
{
    public class DataModelDesignerTests
    {
        static object Run(string command, object owner)
        {
            return tellaRio.Factory.ExecudeCommand(command, owner);
        }

        internal static IPortalManager NewPortal()
        {
            Program.Start();
            oXPortalManager.Manager.IsDirty = false;
            string folder = Path.Combine(Path.GetTempPath(), "pb-dm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Assert.Equal(true, Run("NewPortal", Path.Combine(folder, "Shop.pdsr")));
            return oXPortalManager.Manager;
        }

        /// <summary>
        /// Runs what opens a workspace dialog and looks at its content while it is open.
        /// </summary>
        internal static object Dialog<T>(Func<object> run, Action<T, WorkspaceDialog> look)
        {
            object result = null;
            Assert.True(UI.Modal<WorkspaceDialog>(() => result = run(), d => look((T)d.DialogContent, d)));
            return result;
        }

        internal static IEnumerable<T> All<T>(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is T)
                    yield return (T)(object)child;
                foreach (T inner in All<T>(child))
                    yield return inner;
            }
        }

        static DataModelTree Tree()
        {
            return (DataModelTree)oXWorkSpace.WorkSpace.Pads["PortalDataModelPad"].Control.Controls[0];
        }

        static string[] Names(int folder)
        {
            return Tree().Nodes[0].Nodes[folder].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        internal static DataGroup Group(string name, params DGColumn[] columns)
        {
            DataGroup dg = new DataGroup(name, columns);
            dg.UMID = Guid.NewGuid().ToString();
            return dg;
        }

        [Fact]
        public void DatabasePadShowsTheDataModelAndFollowsItsChanges()
        {
            IPortalManager manager = NewPortal();
            Assert.Empty(Names(0));

            DataGroup orders = Group("Orders", new DGColumn("Total", ColumnDataType.Float));
            manager.AddDataGroup(orders);
            Assert.Equal(new[] { "Orders" }, Names(0));
            manager.AddDGColumn(orders, new DGColumn("Placed", ColumnDataType.DateTime));
            Assert.Equal(new[] { "Total(Float)", "Placed(DateTime)" }, Tree().Nodes[0].Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            DataViewGroup view = new DataViewGroup();
            view.Name = "OrderView";
            view.UMID = Guid.NewGuid().ToString();
            manager.AddDataViewGroup(view);
            Assert.Equal(new[] { "OrderView" }, Names(1));

            manager.RemoveDataViewGroup(view);
            manager.RemoveDataGroup(orders);
            Assert.Empty(Names(0));
            Assert.Empty(Names(1));
        }

        [Fact]
        public void NewDataGroupProposesAUniqueNameAndRefusesAnEmptyOrUsedOne()
        {
            IPortalManager manager = NewPortal();
            manager.AddDataGroup(Group("Orders"));

            object created = Dialog<DialogNewDataGroup>(() => Run(@"IDE\DataGroup\New\", null), (content, dialog) =>
            {
                TextBox name = All<TextBox>(content).Single();
                Assert.NotEqual("", name.Text);
                Assert.Null(manager.Portal.DataModel.DataGroups[name.Text]);
                foreach (string refused in new[] { "", "Orders" })
                {
                    name.Text = refused;
                    Assert.True(UI.Modal<Form>(() => Assert.False(dialog.ValidateChildren()), box => { }));
                }
                name.Text = "Customers";
                Assert.True(dialog.ValidateChildren());
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });

            Assert.Same(created, manager.Portal.DataModel.DataGroups["Customers"]);
            Assert.Contains("Customers", Names(0));
        }

        [Fact]
        public void ValidationReportsAPrimaryKeyThatAllowsNull()
        {
            IPortalManager manager = NewPortal();
            DGColumn key = new DGColumn("OrderID", ColumnDataType.Int32);
            key.IsPrimaryKey = true;
            key.AllowDBNull = true;
            manager.AddDataGroup(Group("Orders", key));
            RichTextBox output = oXWorkSpace.WorkSpace.Pads["OutputPad"].Control.Controls.OfType<RichTextBox>().Single();

            Func<string> validate = () =>
            {
                Run("Portal.Validation", null);
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!output.Text.Contains("========== Validate") && DateTime.Now < end)
                    Application.DoEvents();
                return output.Text;
            };
            string report = validate();
            Assert.Contains("-OrderID  primary key can not be mark as AllowDBNull", report);
            Assert.Contains("Failed : 1", report);

            key.AllowDBNull = false;
            Assert.Contains("Failed : 0", validate());
        }

        [Fact]
        public void NameCheckFindsSpacesAndInvalidCharacters()
        {
            Program.Start();
            Assert.Equal(false, Run("IsContainsInvalidChars", "Orders"));
            Assert.Equal(true, Run("IsContainsInvalidChars", "Order Lines"));
            Assert.Equal(true, Run("IsContainsInvalidChars", "Orders-2"));
        }
    }
}

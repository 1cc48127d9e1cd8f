/*
 * Drives the data model parts of the IDE through commands, dialogs and designers, on a fresh
 * portal for each test, checking both the model and what the database tree pad shows. NewPortal
 * starts the IDE, closes open windows and creates a portal in a temp folder. Dialog wraps a call
 * that opens a modal workspace dialog and hands the dialog's content to a callback while it is
 * open. All reaches controls by walking the control tree, and Field reaches them by private field
 * name through reflection. The tests cover the tree pad, the new-group dialog, validation output,
 * the group and view designers, the picker and account dialogs, the Designers menu and the name
 * check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using obleRix.Workspace;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.DataGroupDesigner;
using PortalBuilder.DataViewGroupDesigner;
using PortalBuilder.DatabaseTreePad;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;
using PortalBuilder.PortalDialogs.AccountList;
using PortalBuilder.PortalDialogs.EditDGColumn;
using PortalBuilder.PortalDialogs.NewDataGroup;
using PortalBuilder.PortalDialogs.NewDataViewGroup;
using PortalBuilder.PortalDialogs.PageName;
using PortalBuilder.PortalDialogs.RoleList;
using PortalBuilder.PortalDialogs.SelectDataColumn;
using PortalBuilder.PortalDialogs.SelectDataGroup;
using PortalBuilder.PortalDialogs.UserAccount;
using PortalBuilder.PortalManager;
using Xunit;

namespace PortalBuilder.Tests.DataModel
{
    public class DataModelDesignerTests
    {
        /// <summary>
        /// Runs a command by its path through the shared factory, passing owner on as the command's
        /// Owner.
        /// </summary>
        static object Run(string command, object owner)
        {
            return tellaRio.Factory.ExecudeCommand(command, owner);
        }

        internal static IPortalManager NewPortal()
        {
            // Closing every window content first keeps designers from earlier tests out of the
            // WindowContents checks. The previous portal is then marked not dirty before NewPortal
            // replaces it.
            Program.Start().CloseAllWindowContents();
            oXPortalManager.Manager.IsDirty = false;
            // A GUID-named folder per test, so each portal file is new.
            string folder = Path.Combine(Path.GetTempPath(), "pb-dm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The NewPortal command takes the .pdsr file path as its owner, and the test expects
            // it to return true once the portal is created.
            Assert.Equal(true, Run("NewPortal", Path.Combine(folder, "Shop.pdsr")));
            return oXPortalManager.Manager;
        }

        /// <summary>
        /// Runs what opens a workspace dialog and looks at its content while it is open.
        /// </summary>
        internal static object Dialog<T>(Func<object> run, Action<T, WorkspaceDialog> look)
        {
            object result = null;
            // UI.Modal must report that a WorkspaceDialog came up. The callback gets the dialog's
            // DialogContent cast to T, plus the dialog itself, and closes it with PreformClick so
            // that run can return; its result is handed back to the caller.
            Assert.True(UI.Modal<WorkspaceDialog>(() => result = run(), d => look((T)d.DialogContent, d)));
            return result;
        }

        /// <summary>
        /// Yields every descendant of type T depth-first, each parent before its own children. The
        /// cast goes through object because C# cannot convert a Control straight to an
        /// unconstrained T.
        /// </summary>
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

        internal static DataModelTree Tree()
        {
            // The DataModelTree is the first child of the PortalDataModelPad pad's control.
            return (DataModelTree)oXWorkSpace.WorkSpace.Pads["PortalDataModelPad"].Control.Controls[0];
        }

        static string[] Names(int folder)
        {
            // Nodes[0] is the tree's root: folder 0 under it holds data groups and folder 1 holds
            // data views. Returns the texts of the nodes in the chosen folder.
            return Tree().Nodes[0].Nodes[folder].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        internal static DataGroup Group(string name, params DGColumn[] columns)
        {
            DataGroup dg = new DataGroup(name, columns);
            // Each group gets a fresh GUID string as its UMID.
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
            // Adding a group through the manager shows it in the pad at once.
            Assert.Equal(new[] { "Orders" }, Names(0));
            manager.AddDGColumn(orders, new DGColumn("Placed", ColumnDataType.DateTime));
            // Column nodes sit one level below the group's node and read Name(DataType): Total is
            // Float and Placed is DateTime, in the order they were added.
            Assert.Equal(new[] { "Total(Float)", "Placed(DateTime)" }, Tree().Nodes[0].Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            DataViewGroup view = new DataViewGroup();
            view.Name = "OrderView";
            view.UMID = Guid.NewGuid().ToString();
            manager.AddDataViewGroup(view);
            Assert.Equal(new[] { "OrderView" }, Names(1));

            // The view is removed before the group, and afterwards both folders are expected to be
            // empty.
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

            // The IDE\DataGroup\New\ command opens DialogNewDataGroup and returns the group it
            // created, which is compared with the model entry below.
            object created = Dialog<DialogNewDataGroup>(() => Run(@"IDE\DataGroup\New\", null), (content, dialog) =>
            {
                TextBox name = All<TextBox>(content).Single();
                // The field shows whole below the dialog's description.
                Assert.InRange(name.Bottom, 0, content.ClientSize.Height);
                // The proposed name is not empty and not yet in the model, so it cannot be Orders,
                // which was added above.
                Assert.NotEqual("", name.Text);
                Assert.Null(manager.Portal.DataModel.DataGroups[name.Text]);
                foreach (string refused in new[] { "", "Orders" })
                {
                    name.Text = refused;
                    // Each refused name makes ValidateChildren return false and shows a message
                    // Form, which UI.Modal must see come up.
                    Assert.True(UI.Modal<Form>(() => Assert.False(dialog.ValidateChildren()), box => { }));
                }
                name.Text = "Customers";
                Assert.True(dialog.ValidateChildren());
                // OK closes the dialog and lets the command create the Customers group.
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
            // The validation report is read from the single RichTextBox in the OutputPad.
            RichTextBox output = oXWorkSpace.WorkSpace.Pads["OutputPad"].Control.Controls.OfType<RichTextBox>().Single();

            Func<string> validate = () =>
            {
                // Runs Portal.Validation and then pumps messages until the "========== Validate"
                // header appears or 10 seconds pass. It returns the pad's whole text, and the time
                // limit keeps a missing report from hanging the test.
                Run("Portal.Validation", null);
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!output.Text.Contains("========== Validate") && DateTime.Now < end)
                    Application.DoEvents();
                return output.Text;
            };
            string report = validate();
            // The primary key that allows null is reported under its column name and counted as
            // one failure.
            Assert.Contains("-OrderID  primary key can not be mark as AllowDBNull", report);
            Assert.Contains("Failed : 1", report);

            // The same column object is changed and validated again. The pad's text still holds
            // the first report, so "Failed : 0" can only come from the new run, because the first
            // one said 1.
            key.AllowDBNull = false;
            Assert.Contains("Failed : 0", validate());
        }

        internal static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name through reflection, reaching controls the
            // designers and dialogs do not expose. A wrong name makes GetField return null, so
            // GetValue then throws NullReferenceException.
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void DataGroupDesignerSavesTheColumnsOfItsGridAndRefusesBadNames()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders");
            manager.AddDataGroup(orders);
            MenuEditDatGroup edit = new MenuEditDatGroup();
            edit.Owner = orders;
            // The edit command is run directly with the group as its Owner, and DoEvents lets the
            // designer window open before it is looked up.
            edit.Run();
            Application.DoEvents();
            ucDataGroupDesigner designer = oXWorkSpace.WorkSpace.WindowContents.OfType<ucDataGroupDesigner>().Single();
            Assert.Equal("Orders", designer.WorkspaceWindow.Title);
            DataGridView grid = All<DataGridView>(designer).Single();

            // Each row is one column. The asserts below read back its leading primary key flag,
            // its name, data type and length; Customer's row, the only one with "80" and a final
            // true, comes back with that length and as a foreign key.
            grid.Rows.Add(true, "OrderID", "Int32", null, true, false);
            grid.Rows.Add(false, "Customer", "String", "80", false, true);
            grid.Rows.Add(false, "Placed", "DateTime", null, true, false);
            Assert.True(designer.IsDirty);
            // Save writes the grid into the group's columns and clears the dirty flag.
            Assert.True(designer.Save());
            Assert.False(designer.IsDirty);

            Assert.Equal(new[] { "OrderID", "Customer", "Placed" }, orders.DGColumns.Cast<IDGColumn>().Select(c => c.Name));
            // OrderID, flagged as primary key, also comes back unique and not allowing null.
            Assert.True(orders["OrderID"].IsPrimaryKey && orders["OrderID"].IsUnique && !orders["OrderID"].AllowDBNull);
            Assert.Equal("80", orders["Customer"].Length);
            Assert.True(orders["Customer"].IsForeignKey);
            Assert.Equal("DateTime", orders["Placed"].DataType);
            // The database pad shows the saved columns at once.
            Assert.Equal(new[] { "OrderID(Int32)", "Customer(String)", "Placed(DateTime)" }, Tree().Nodes[0].Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            // Names with a space or a question mark make Save return false with a message Form,
            // and so does an empty grid.
            foreach (string refused in new[] { "Placed On", "Placed?" })
            {
                grid["Name", 2].Value = refused;
                Assert.True(UI.Modal<Form>(() => Assert.False(designer.Save()), box => { }));
            }
            grid.Rows.Clear();
            Assert.True(UI.Modal<Form>(() => Assert.False(designer.Save()), box => { }));
            // A refused save leaves the group's columns as they were.
            Assert.Equal(new[] { "OrderID", "Customer", "Placed" }, orders.DGColumns.Cast<IDGColumn>().Select(c => c.Name));
            Assert.True(designer.WorkspaceWindow.CloseWindow(true));
        }

        [Fact]
        public void DeletingAGroupOrAViewClosesItsDesignerAndRemovesIt()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders", new DGColumn("Total", ColumnDataType.Float));
            manager.AddDataGroup(orders);
            DataViewGroup view = new DataViewGroup();
            view.Name = "OrderView";
            view.UMID = Guid.NewGuid().ToString();
            manager.AddDataViewGroup(view);
            // Both designers are opened by command path. After DoEvents the workspace holds
            // exactly these two, since NewPortal closed all others.
            Run(@"IDE\DataGroup\Edit\", orders);
            Run(@"IDE\DataGroupView\Edit\", view);
            Application.DoEvents();
            Assert.Equal(2, oXWorkSpace.WorkSpace.WindowContents.Count);

            // Each delete command returns true. Deleting also closes the item's open designer,
            // which leaves no window contents and an empty groups folder.
            Assert.Equal(true, Run(@"IDE\DataGroup\Delete\", orders));
            Assert.Equal(true, Run(@"IDE\DataGroupView\Delete\", view));

            Assert.Null(manager.Portal.DataModel.DataGroups["Orders"]);
            Assert.Empty(manager.Portal.DataModel.DataViewGroups);
            Assert.Empty(oXWorkSpace.WorkSpace.WindowContents);
            Assert.Empty(Names(0));
        }

        [Fact]
        public void DataViewJoinsTwoGroupsWithAliasesSortAndARelation()
        {
            IPortalManager manager = NewPortal();
            manager.AddDataGroup(Group("Customers", new DGColumn("CustomerID", ColumnDataType.Int32), new DGColumn("Name", ColumnDataType.String)));
            manager.AddDataGroup(Group("Orders", new DGColumn("OrderID", ColumnDataType.Int32), new DGColumn("CustomerID", ColumnDataType.Int32)));

            // MenuNewView opens the new-view dialog. The view it returns is the one whose designer
            // opens right after, as the Assert.Same below checks.
            IDataViewGroup view = (IDataViewGroup)Dialog<DialogNewDataVewGroup>(() => new MenuNewView().Run(), (content, dialog) =>
            {
                All<TextBox>(content).Single().Text = "CustomerOrders";
                Assert.True(dialog.ValidateChildren());
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Application.DoEvents();
            ucDataViewGroupDesigner designer = oXWorkSpace.WorkSpace.WindowContents.OfType<ucDataViewGroupDesigner>().Single();
            Assert.Same(view, designer.DataViewGroup);

            // The Add Table button opens FrmDataGroup; selecting every listed group gives one
            // table box per group, two here.
            Dialog<FrmDataGroup>(() => { Field<Button>(designer, "btnAddTable").PerformClick(); return null; }, (content, dialog) =>
            {
                ListBox list = All<ListBox>(content).Single();
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetSelected(i, true);
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Assert.Equal(2, designer.TableBoxes.Count);
            foreach (TableListBox table in designer.TableBoxes.Values)
                table.CheckItem(table.DataGroup.Name == "Customers" ? "Name" : "OrderID", true);
            DataGridView grid = Field<DataGridView>(designer, "dataGroupGridView");
            grid["Alias", 0].Value = "CustomerName";
            grid["SortType", 1].Value = SortType.Descending;

            // The relation editor opens as a modal ucRelation. Its child list leaves out the group
            // chosen as parent, so with two groups it holds one item.
            Assert.True(UI.Modal<ucRelation>(() => Field<Button>(designer, "btnAddRelation").PerformClick(), relation =>
            {
                ComboBox parent = Field<ComboBox>(relation, "cmbParentDG");
                ComboBox child = Field<ComboBox>(relation, "cmbChildDG");
                parent.SelectedIndex = 0;
                Assert.Equal(1, child.Items.Count);
                Assert.NotSame(parent.SelectedItem, child.Items[0]);
                child.SelectedIndex = 0;
                // Parent index 0 picks CustomerID from Customers (CustomerID, Name), and child
                // index 1 picks CustomerID from Orders (OrderID, CustomerID), as the join assert
                // checks.
                Field<ComboBox>(relation, "cmbParentDGColumn").SelectedIndex = 0;
                Field<ComboBox>(relation, "cmbChildDGColumn").SelectedIndex = 1;
                Field<Button>(relation, "btnAddRelation").PerformClick();
            }));
            Assert.True(designer.Save());

            Assert.Equal(new[] { "Name", "OrderID" }, view.DGColumns.Cast<IDGColumn>().Select(c => c.Name));
            // Aliases and sort types are keyed by "Group.Column".
            Assert.Equal("CustomerName", view.Aliases["Customers.Name"]);
            Assert.Equal(SortType.Descending, view.SortDGColumn["Orders.OrderID"]);
            IRelationShip join = view.Relations.Cast<IRelationShip>().Single();
            Assert.Equal(new[] { "Customers", "CustomerID", "Orders", "CustomerID" }, new[] { join.ParentDataGroup, join.ParentDGColumn, join.ChildDataGroup, join.ChildDGColumn });
            Assert.Same(view, manager.Portal.DataModel.DataViewGroups["CustomerOrders"]);

            // A refused name keeps the view in the model and the designer dirty.
            grid["Alias", 1].Value = "Order";
            // The space in the name is what makes Save refuse.
            view.Name = "Customer Orders";
            Assert.True(UI.Modal<Form>(() => Assert.False(designer.Save()), box => { }));
            Assert.Contains(view, manager.Portal.DataModel.DataViewGroups.Cast<IDataViewGroup>());
            Assert.True(designer.IsDirty);
            view.Name = "CustomerOrders";
            Assert.True(designer.WorkspaceWindow.CloseWindow(true));
        }

        [Fact]
        public void ColumnDialogAddsEditsAndDeletesColumnsOfAUserGroupOnly()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders", new DGColumn("Total", ColumnDataType.Float));
            manager.AddDataGroup(orders);
            // The column picker is created through the dialog factory by its interface's simple
            // name and used without being shown; its buttons still open the column dialog.
            ISelectDGColumnsDialog select = (ISelectDGColumnsDialog)oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(ISelectDGColumnsDialog).Name);
            select.DataGroup = orders;
            Button add = Field<Button>(select, "btnNewColumn");

            Dialog<FrmEditColumn>(() => { add.PerformClick(); return null; }, (content, dialog) =>
            {
                // The new column's name box starts as "NewColumn", and the first combo box picks
                // its data type.
                All<TextBox>(content).First(t => t.Text == "NewColumn").Text = "Placed";
                All<ComboBox>(content).First().SelectedItem = "DateTime";
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Assert.Equal("DateTime", orders["Placed"].DataType);

            ListBox list = All<ListBox>(select.Control).Single();
            // Selecting the last list entry, the Placed column just added, makes Edit and then
            // Delete act on it.
            list.SelectedIndex = list.Items.Count - 1;
            Dialog<FrmEditColumn>(() => { Field<Button>(select, "btnEditColumn").PerformClick(); return null; }, (content, dialog) =>
            {
                All<TextBox>(content).First(t => t.Text == "Placed").Text = "PlacedOn";
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Assert.NotNull(orders["PlacedOn"]);
            list.SelectedIndex = list.Items.Count - 1;
            // Delete asks for confirmation in a Form, and answering Yes lets it remove the column.
            UI.Modal<Form>(() => Field<Button>(select, "btnDeleteColumn").PerformClick(), box => box.DialogResult = DialogResult.Yes);
            Assert.Null(orders["PlacedOn"]);

            // tblRole is a group the new portal already holds. For it the command panel is
            // disabled, so its columns cannot be added, edited or deleted here.
            select.DataGroup = manager.Portal.DataModel.DataGroups["tblRole"];
            Assert.False(Field<Panel>(select, "pnlCommands").Enabled);
        }

        [Fact]
        public void DataGroupPickerReturnsOneOrSeveralGroups()
        {
            IPortalManager manager = NewPortal();
            manager.AddDataGroup(Group("Customers"));
            manager.AddDataGroup(Group("Orders"));
            // The same picker is tried without and with multi-select. Both rows are selected each
            // time; without multi-select only the last selection, Orders, remains.
            foreach (bool multi in new[] { false, true })
            {
                ISelectDataGroupDialog pick = (ISelectDataGroupDialog)oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(ISelectDataGroupDialog).Name);
                pick.AllowMultiSelect = multi;
                Dialog<FrmDataGroup>(() => oXWorkSpace.WorkSpace.CreateDialog(pick).ShowWorkspaceDialog(), (content, dialog) =>
                {
                    ListBox list = All<ListBox>(content).Single();
                    Assert.Equal(new[] { "Customers", "Orders" }, list.Items.Cast<object>().Select(i => i.ToString()));
                    list.SetSelected(0, true);
                    list.SetSelected(1, true);
                    dialog.PreformClick(WorkspaceDialogButtons.OK);
                });
                Assert.Equal(multi ? new[] { "Customers", "Orders" } : new[] { "Orders" }, pick.SelectedDataGroups.Select(g => g.Name));
            }
        }

        static T Create<T>()
        {
            // Creates dialog content from the factory by the simple name of the interface T, then
            // casts it back to T.
            return (T)oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(T).Name);
        }

        [Fact]
        public void AccountRoleAndPageNameDialogsReturnWhatIsPicked()
        {
            IPortalManager manager = NewPortal();
            UserAccount ann = new UserAccount();
            ann.UserID = "7";
            ann.Name = "Ann";
            manager.UserAdd(ann);
            Role editors = new Role();
            editors.ID = 3;
            editors.Name = "Editors";
            manager.AddRole(editors);

            IUserAccountListDialog accounts = Create<IUserAccountListDialog>();
            Dialog<DialogUserAccount>(() => oXWorkSpace.WorkSpace.CreateDialog(accounts).ShowWorkspaceDialog(), (content, dialog) =>
            {
                // Accounts are listed in a ListView whose item text is the account name.
                All<ListView>(content).Single().Items.Cast<ListViewItem>().Single(i => i.Text == "Ann").Selected = true;
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Assert.Equal("Ann", accounts.SelectedAccounts.Single().Name);

            IRoleListDialog roles = Create<IRoleListDialog>();
            Dialog<DialogRoleList>(() => oXWorkSpace.WorkSpace.CreateDialog(roles).ShowWorkspaceDialog(), (content, dialog) =>
            {
                All<ListView>(content).Single().Items.Cast<ListViewItem>().Single(i => i.Text == "Editors").Selected = true;
                // The role dialog is closed with Close rather than OK, and the test still expects
                // the selected role back, here Editors with ID 3.
                dialog.PreformClick(WorkspaceDialogButtons.Close);
            });
            Assert.Equal(3, roles.SelectedRoles.Cast<IRole>().Single().ID);

            INewPageNameDialog page = Create<INewPageNameDialog>();
            Dialog<DialogNewPageName>(() => oXWorkSpace.WorkSpace.CreateDialog(page).ShowWorkspaceDialog(), (content, dialog) =>
            {
                page.PageName = "PortalStartupPage";
                // "PortalStartupPage" is refused with a message Form, while "Orders" is accepted
                // and becomes the dialog's PageName.
                Assert.True(UI.Modal<Form>(() => Assert.False(dialog.ValidateChildren()), box => { }));
                page.PageName = "Orders";
                Assert.True(dialog.ValidateChildren());
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Assert.Equal("Orders", page.PageName);
        }

        [Fact]
        public void DesignersMenuListsTheUserGroupsAndOpensTheirDesigner()
        {
            IPortalManager manager = NewPortal();
            DataGroup orders = Group("Orders");
            manager.AddDataGroup(orders);
            // Looks up the DataModel submenu by its menu path in the IDE's menu service.
            ISubmenuBuilder dataModel = (ISubmenuBuilder)oXIDEServices.Services.GetService<IMenuService>().FindMenuCommandByPath(@"PortalBuider\MainMenu\Designers\DataModel\");

            // The submenu builds its items on request. Item 2 is itself a submenu with one command
            // per user data group, so only Orders is listed.
            IMenuCommand[] groups = ((ISubmenuBuilder)dataModel.BuildSubmenu(null)[2]).BuildSubmenu(null);
            Assert.Equal(new[] { "Orders" }, groups.Select(g => g.Text));
            // Running a group's entry opens that group's designer once DoEvents has run.
            groups[0].Run();
            Application.DoEvents();

            Assert.Same(orders, oXWorkSpace.WorkSpace.WindowContents.OfType<ucDataGroupDesigner>().Single().DataGroup);
        }

        [Fact]
        public void RoleStartupPageAndRequestPermissionDialogsOpenOnThePortal()
        {
            IPortalManager manager = NewPortal();
            IPortalPage home = manager.Portal.PageControlModel.PortalStartupPage;
            IDialogContent startup = Create<IRoleStartupPageDialog>();
            // The startup-page dialog is only opened and confirmed, and ShowWorkspaceDialog must
            // return OK.
            Assert.Equal(DialogResult.OK, Dialog<IDialogContent>(() => oXWorkSpace.WorkSpace.CreateDialog(startup).ShowWorkspaceDialog(), (content, dialog) => dialog.PreformClick(WorkspaceDialogButtons.OK)));

            IRequestPermissionDialog permissions = Create<IRequestPermissionDialog>();
            // The portal's startup page is cast to IRequestPermissions2 and given to the
            // permission dialog, which must then hold exactly one DataGridView.
            permissions.RequestPermissions2 = (IRequestPermissions2)home;
            Assert.Equal(DialogResult.OK, Dialog<IDialogContent>(() => oXWorkSpace.WorkSpace.CreateDialog(permissions).ShowWorkspaceDialog(), (content, dialog) => dialog.PreformClick(WorkspaceDialogButtons.OK)));
            Assert.Single(All<DataGridView>(permissions.Control));
        }

        [Fact]
        public void AccountDialogAddsAndEditsAnAccountWithItsRoles()
        {
            IPortalManager manager = NewPortal();
            foreach (string name in new[] { "Editors", "Readers" })
            {
                Role role = new Role();
                // Each role ID continues from the current role count, so with the portal's
                // existing roles the new ones follow them in order.
                role.ID = manager.GetRoles().Cast<IRole>().Count() + 1;
                role.Name = name;
                manager.AddRole(role);
            }
            IUserAccount ann = (IUserAccount)Dialog<UserAccountDialog>(() => Run(@"IDE\UserAccount\New\", null), (content, dialog) =>
            {
                Field<TextBox>(content, "txtName").Text = "Ann";
                Field<TextBox>(content, "txtPassword").Text = "secret";
                // Indexes 2 and 3 are the two added roles, listed after the two roles before them.
                // Unchecking 2 later leaves only Readers, so index 2 is Editors.
                Field<CheckedListBox>(content, "lstRoles").SetItemChecked(2, true);
                Field<CheckedListBox>(content, "lstRoles").SetItemChecked(3, true);
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Assert.Equal(2, manager.UserRoles(ann).Cast<IRole>().Count());

            Dialog<UserAccountDialog>(() => Run(@"IDE\UserAccount\Edit\", ann), (content, dialog) =>
            {
                // Edit shows the stored password in its box, and the changed text is saved back to
                // the account.
                Assert.Equal("secret", Field<TextBox>(content, "txtPassword").Text);
                Field<TextBox>(content, "txtPassword").Text = "changed";
                Field<CheckedListBox>(content, "lstRoles").SetItemChecked(2, false);
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            IUserAccount saved = manager.GetUserAccounts().Cast<IUserAccount>().Single(a => a.Name == "Ann");
            Assert.Equal("changed", saved.Password);
            Assert.Equal(new[] { "Readers" }, manager.UserRoles(saved).Cast<IRole>().Select(r => r.Name));
        }

        [Fact]
        public void NameCheckFindsSpacesAndInvalidCharacters()
        {
            Program.Start();
            // IsContainsInvalidChars returns false for a plain name, and true for one with a space
            // or a character such as '-'.
            Assert.Equal(false, Run("IsContainsInvalidChars", "Orders"));
            Assert.Equal(true, Run("IsContainsInvalidChars", "Order Lines"));
            Assert.Equal(true, Run("IsContainsInvalidChars", "Orders-2"));
        }
    }
}

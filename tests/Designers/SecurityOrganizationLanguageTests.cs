/*
 * Drives the IDE's security, organization and language designers through their WinForms controls
 * in a new portal. Open builds a designer from its type name through the model-designer factory
 * and shows it in the workspace; Call runs private event handlers by reflection; Select makes one
 * list item the only selection; AddRole gives the portal roles before a designer reads them. Each
 * test changes data through the dialogs and controls, then checks the portal manager or model, and
 * some also save and reload the portal. The language test acts through UI.Run's scripted mouse and
 * keyboard, with sleeps that keep separate clicks from merging into a double click.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using obleRix.Workspace;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.LanguageDesigner;
using PortalBuilder.Model;
using PortalBuilder.OrganizationDesigner.Controls;
using PortalBuilder.OrganizationDesigner.V2;
using PortalBuilder.PortalDialogs.AccountList;
using PortalBuilder.PortalDialogs.UserAccount;
using PortalBuilder.PortalManager;
using PortalBuilder.PortalServices;
using PortalBuilder.SecurityDesigner;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;

namespace PortalBuilder.Tests.Designers
{
    public class SecurityOrganizationLanguageTests
    {
        static T Open<T>(string type) where T : IWindowContent
        {
            // The type string picks the designer from oXFactory, for example "SecurityDesigner" or
            // "LanguageDesigner".
            IModelDesigner designer = oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create(type);
            oXWorkSpace.WorkSpace.ShowWindowContent(designer);
            // DoEvents lets pending window messages run before the caller reads the designer's
            // controls.
            Application.DoEvents();
            return (T)designer;
        }

        static void Call(object owner, string handler, EventArgs e)
        {
            // The owner itself is passed as the sender, followed by the event arguments, matching
            // the (sender, e) signature of a WinForms handler.
            owner.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(owner, new object[] { owner, e });
        }

        static ListViewItem Select(ListView list, string name)
        {
            // Single throws unless exactly one item has the text. Clearing the selection first
            // leaves this item as the one that designer buttons and handlers act on.
            ListViewItem item = list.Items.Cast<ListViewItem>().Single(i => i.Text == name);
            list.SelectedItems.Clear();
            item.Selected = true;
            return item;
        }

        static void Click(Control owner, string button)
        {
            Field<Button>(owner, button).PerformClick();
        }

        static void AddRole(IPortalManager manager, int id, string name)
        {
            Role role = new Role();
            role.ID = id;
            role.Name = name;
            // Roles are added through the manager before the designer opens, so the account dialog
            // lists them.
            manager.AddRole(role);
        }

        [Fact]
        public void SecurityDesignerAddsEditsAndDeletesAccountsButNotTheDefaultOnes()
        {
            IPortalManager manager = NewPortal();
            AddRole(manager, 3, "Editors");
            AddRole(manager, 4, "Readers");
            oXSecurityIDE designer = Open<oXSecurityIDE>("SecurityDesigner");
            ListView users = Field<ListView>(designer, "lstUsers");

            Dialog<UserAccountDialog>(() => { Click(designer, "btnAddUser"); return null; }, (content, dialog) =>
            {
                Field<TextBox>(content, "txtName").Text = "Ann";
                Field<TextBox>(content, "txtPassword").Text = "secret";
                // The first two entries of the role list are checked, and the new account is then
                // expected to hold two roles.
                Field<CheckedListBox>(content, "lstRoles").SetItemChecked(0, true);
                Field<CheckedListBox>(content, "lstRoles").SetItemChecked(1, true);
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            // Each list item's Tag holds the account it shows. The selection made here is what the
            // double-click and remove below act on.
            IUserAccount ann = (IUserAccount)Select(users, "Ann").Tag;
            Assert.Equal(2, manager.UserRoles(ann).Cast<IRole>().Count());
            Assert.True(designer.IsDirty);

            Dialog<UserAccountDialog>(() => { Call(designer, "lstUsers_DoubleClick", EventArgs.Empty); return null; }, (content, dialog) =>
            {
                Field<TextBox>(content, "txtDescription").Text = "Author";
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            // The third column of the list shows the account's description.
            Assert.Equal("Author", Select(users, "Ann").SubItems[2].Text);
            Click(designer, "btnRemoveUser");
            Assert.DoesNotContain(manager.GetUserAccounts().Cast<IUserAccount>(), a => a.Name == "Ann");

            // For the default administrator, the remove button is disabled and the Delete key is
            // ignored. The list keeps its two remaining entries.
            Select(users, UserAccountDefault.Administrator);
            Assert.False(Field<Button>(designer, "btnRemoveUser").Enabled);
            Call(designer, "lstUsers_KeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Equal(2, users.Items.Count);
        }

        [Fact]
        public void SecurityDesignerAddsARoleWithMembersEditsAndDeletesItButNotADefaultRole()
        {
            IPortalManager manager = NewPortal();
            // The account exists before the designer opens, so the member picker can offer it.
            manager.UserAdd(new UserAccount("4", "Ann"));
            oXSecurityIDE designer = Open<oXSecurityIDE>("SecurityDesigner");
            // Roles are on the second tab of the security designer.
            Field<TabControl>(designer, "tabSecurity").SelectedIndex = 1;
            ListView roles = Field<ListView>(designer, "lstRoles");

            Dialog<AddRoleDialog>(() => { Click(designer, "btnAddRole"); return null; }, (content, dialog) =>
            {
                TextBox name = Field<TextBox>(content, "txtName");
                name.Text = RoleDefault.Administrators;
                // With a default role's name, OK is expected to raise a modal form instead of
                // accepting. The dialog stays open, so the handler can go on to give the role a
                // new name.
                Assert.True(UI.Modal<Form>(() => dialog.PreformClick(WorkspaceDialogButtons.OK), box => { }));
                name.Text = "Editors";
                Field<TabControl>(content, "tabControl").SelectedIndex = 1;
                Dialog<DialogUserAccount>(() => { Click(content, "btnAddMember"); return null; }, (accounts, picker) =>
                {
                    All<ListView>(accounts).Single().Items.Cast<ListViewItem>().Single(i => i.Text == "Ann").Selected = true;
                    picker.PreformClick(WorkspaceDialogButtons.OK);
                });
                Assert.Single(Field<ListView>(content, "lstMembers").Items);
                // A new portal's permissions are offered to the role.
                Field<TabControl>(content, "tabControl").SelectedIndex = 2;
                Assert.True(UI.Modal<frmPermissionsList>(() => Click(content, "btnAddPermission"), picker =>
                {
                    CheckedListBox permissions = All<CheckedListBox>(picker).Single();
                    // The permission named "Access" is found by its index among the picker's
                    // permissions and checked. Setting DialogResult to OK closes the picker.
                    permissions.SetItemChecked(permissions.Items.Cast<IPermission>().ToList().FindIndex(p => p.Name == "Access"), true);
                    picker.DialogResult = DialogResult.OK;
                }));
                Assert.Single(Field<ListView>(content, "lstPermissions").Items);
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            IRole editors = (IRole)Select(roles, "Editors").Tag;
            // The test expects the new role to receive ID 3.
            Assert.Equal(3, editors.ID);
            // Membership is looked up with a fresh account object that carries the same ID and
            // name as the added account.
            Assert.Equal(new[] { "Editors" }, manager.UserRoles(new UserAccount("4", "Ann")).Cast<IRole>().Select(r => r.Name));

            Dialog<AddRoleDialog>(() => { Call(designer, "lstRoles_DoubleClick", EventArgs.Empty); return null; }, (content, dialog) =>
            {
                // Reopening the role shows that its member and permission were kept.
                Assert.Single(Field<ListView>(content, "lstMembers").Items);
                Assert.Equal("Access", Field<ListView>(content, "lstPermissions").Items.Cast<ListViewItem>().Single().Text);
                Field<TextBox>(content, "txtDescription").Text = "Writes pages";
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Assert.Equal("Writes pages", Select(roles, "Editors").SubItems[2].Text);
            Click(designer, "btnRemoveRole");
            Assert.DoesNotContain(manager.GetRoles().Cast<IRole>(), r => r.Name == "Editors");

            // A default role cannot be removed, so the remove button is disabled.
            Select(roles, RoleDefault.Administrators);
            Assert.False(Field<Button>(designer, "btnRemoveRole").Enabled);
        }

        [Fact]
        public void OrganizationDesignerEditsUnitsAccountsAndPersons()
        {
            IPortalManager manager = NewPortal();
            // The command opens the organization designer and returns it.
            ucOrganizationDesigner designer = (ucOrganizationDesigner)tellaRio.Factory.ExecudeCommand(@"IDE\Organization\Open\", null);
            IOrganizationModel model = manager.Portal.OrganizationModel;
            OrganizationTree tree = Field<OrganizationTree>(designer, "m_OrganizationTree");
            SplitContainer units = Field<SplitContainer>(designer, "splitContainer1");

            tree.SelectedNode = tree.Nodes[0];
            // The first text box of the organization panel edits the name, and the model is
            // expected to change at once.
            All<TextBox>(units.Panel2.Controls.OfType<ucOrganization>().Single()).First().Text = "Acme";
            Assert.Equal("Acme", model.Organization.Name);
            foreach (string name in new[] { "Sales", "Retail" })
            {
                Dialog<frmAddOrgUnit>(() => { Field<ToolStripButton>(designer, "tsbAddUnit").PerformClick(); return null; }, (content, dialog) =>
                {
                    All<TextBox>(content).First().Text = name;
                    dialog.PreformClick(WorkspaceDialogButtons.OK);
                });
            }
            // After two adds, the model is expected to hold one top unit with the second unit
            // nested inside it.
            IOrganizationUnit sales = model.OrganizationUnits.Cast<IOrganizationUnit>().Single();
            IOrganizationUnit retail = sales.Units.Cast<IOrganizationUnit>().Single();
            Assert.Equal(new[] { "Sales", "Retail" }, new[] { sales.Name, retail.Name });
            // Tree levels are organization, first unit, then sub-unit.
            Assert.Same(retail, ((OrganizationUnitTreeNode)tree.Nodes[0].Nodes[0].Nodes[0]).OrganizationUnit);

            Field<TabControl>(designer, "tabControl1").SelectedIndex = 1;
            // Adding a person opens the account dialog, so each person is made as an account.
            Dialog<UserAccountDialog>(() => { Field<ToolStripButton>(designer, "tsbAddPerson").PerformClick(); return null; }, (content, dialog) =>
            {
                Field<TextBox>(content, "txtName").Text = "Bob";
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            TreeView persons = Field<TreeView>(designer, "trPersons");
            persons.SelectedNode = persons.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Bob");
            ucPerson person = Field<SplitContainer>(designer, "splitContainer2").Panel2.Controls.OfType<ucPerson>().Single();
            // The first-name box writes straight to the model's person, which is also expected to
            // have a UMID.
            Field<TextBox>(person, "txtFirstName").Text = "Robert";
            IPerson bob = model.Persons.Cast<IPerson>().Single();
            Assert.Equal("Robert", bob.FirstName);
            Assert.False(string.IsNullOrEmpty(bob.UMID));

            Field<TabControl>(designer, "tabControl1").SelectedIndex = 0;
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            ucOrganizationUnit unit = units.Panel2.Controls.OfType<ucOrganizationUnit>().Single();
            // The second text box of the unit panel holds the description.
            All<TextBox>(unit).ElementAt(1).Text = "Shop floor";
            Dialog<frmAddPersonToUnit>(() => { All<Button>(unit).Single().PerformClick(); return null; }, (content, dialog) =>
            {
                // Checking the first listed entry adds that person, whose account ID then appears
                // in the unit's PersonIds.
                All<ListView>(content).Single().Items[0].Checked = true;
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            Assert.Equal("Shop floor", sales.Description);
            Assert.Equal(new[] { bob.UserAccountID }, sales.PersonIds);

            string file = manager.PortalDescriptorFile;
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", file));
            IOrganizationModel reopened = oXPortalManager.Manager.Portal.OrganizationModel;
            Assert.Equal("Acme", reopened.Organization.Name);
            Assert.Equal("Shop floor", reopened.OrganizationUnits.Cast<IOrganizationUnit>().Single().Description);
            Assert.Equal("Robert", reopened.Persons.Cast<IPerson>().Single().FirstName);
            // After LoadPortal the designer is opened again, so its tree and person list show the
            // reloaded model.
            designer = (ucOrganizationDesigner)tellaRio.Factory.ExecudeCommand(@"IDE\Organization\Open\", null);
            persons = Field<TreeView>(designer, "trPersons");

            // The reopened tree shows the sub-unit under its unit; removed, it leaves both.
            tree = Field<OrganizationTree>(designer, "m_OrganizationTree");
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
            Assert.Equal("Retail", tree.SelectedNode.Text);
            // Removing the sub-unit is expected to clear it from both the model and the tree.
            Field<ToolStripButton>(designer, "tsbRemoveUnit").PerformClick();
            Assert.Empty(reopened.OrganizationUnits.Cast<IOrganizationUnit>().Single().Units.Cast<IOrganizationUnit>());
            Assert.Empty(tree.Nodes[0].Nodes[0].Nodes);

            Field<TabControl>(designer, "tabControl1").SelectedIndex = 1;
            persons.SelectedNode = persons.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Bob");
            // Removing the person also removes the account from the portal's user accounts.
            Field<ToolStripButton>(designer, "tsbRemovePerson").PerformClick();
            Assert.DoesNotContain(oXPortalManager.Manager.GetUserAccounts().Cast<IUserAccount>(), a => a.Name == "Bob");
        }

        [Fact]
        public void LanguageDesignerAddsALanguageAndAStringAndSavesTheTranslations()
        {
            IPortalManager manager = NewPortal();
            IMenuCommand menu = oXIDEServices.Services.GetService<IMenuService>().FindMenuCommandByPath(@"PortalBuider\MainMenu\Designers\LanguageDesigner\");
            menu.Run();
            Application.DoEvents();
            ucLanguageDesigner designer = oXWorkSpace.WorkSpace.WindowContents.OfType<ucLanguageDesigner>().Single();
            // OnParentPopup refreshes the menu entry's state, which is expected to be disabled
            // while the designer is open.
            menu.OnParentPopup();
            Assert.False(menu.IsEnabled);

            Assert.True(UI.Modal<ucNewLanguage>(() => Click(designer, "btnNewLanguage"), dialog =>
            {
                ComboBox cultures = Field<ComboBox>(dialog, "cmbCulture");
                // The culture is picked by its display text, and the dialog is confirmed through
                // its AcceptButton.
                cultures.SelectedItem = cultures.Items.Cast<object>().Single(c => c.ToString() == "German");
                ((Button)dialog.AcceptButton).PerformClick();
            }));
            Assert.True(UI.Modal<ucNewString>(() => Click(designer, "btnNewString"), dialog =>
            {
                Field<TextBox>(dialog, "txtStringID").Text = "STR_WELCOME";
                ((Button)dialog.AcceptButton).PerformClick();
            }));
            Assert.True(designer.IsDirty);

            LanguageDataGrid grid = Field<LanguageDataGrid>(designer, "m_LanguageGrid");
            // The new string's row is found by ID in the first column. Any other row that is not
            // the new-row placeholder serves as the untranslated string.
            int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "STR_WELCOME").Index;
            int untranslated = grid.Rows.Cast<DataGridViewRow>().First(r => r.Index != row && !r.IsNewRow).Index;
            string untranslatedID = (string)grid[0, untranslated].Value;
            // As a user types: a click selects a cell and a second one starts its edit with the
            // cell's text, Return ends it. The English text is opened once more and left with a
            // click on the German one, so is the German one of an untranslated string, which shows
            // its ID, and Ctrl+S saves, with no error shown.
            Func<int, int, string> click = (column, at) =>
            {
                // The cell's center is turned into screen coordinates, because UI.Run moves the
                // real mouse pointer.
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, at, false);
                System.Drawing.Point point = grid.PointToScreen(new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                // Clicks on two cells stay further apart than a double click.
                return string.Format("mousemove {0} {1} click 1 sleep 0.8 ", point.X, point.Y);
            };
            foreach (Tuple<int, string> edit in new[] { Tuple.Create(1, "Welcome"), Tuple.Create(2, "Willkommen") })
            {
                // Column 1 holds English and column 2 German. Ctrl+A selects the cell's existing
                // text so the typed text replaces it.
                UI.Run(click(edit.Item1, row) + "click 1 sleep 0.5 keydown ctrl sleep 0.3 key a sleep 0.3 keyup ctrl");
                UI.Run("type " + edit.Item2);
                UI.Run("key Return sleep 0.3");
            }
            UI.Run(click(1, row) + "click 1 sleep 0.8 " + click(2, row));
            UI.Run(click(2, untranslated) + "click 1 sleep 0.8 " + click(2, row));
            // Ctrl is held before A or S is pressed: an S that the grid takes without Ctrl opens
            // the cell's editor instead of saving.
            Assert.False(UI.Modal<Form>(() => UI.Run("keydown ctrl sleep 0.3 key s sleep 0.3 keyup ctrl sleep 1"), error => { }));
            Assert.False(designer.IsDirty);
            oXWorkSpace.WorkSpace.CloseAllWindowContents();

            ILanguageManager languages = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
            languages.LoadLanguages(manager.PortalDirectory + "Language\\");
            Assert.Equal("Willkommen", languages.GetLangStrings(languages.GetLanguage("German"))["STR_WELCOME"]);
            Assert.Equal("Welcome", languages.GetLangStrings(languages.GetLanguage("English"))["STR_WELCOME"]);
            // The untranslated string's displayed ID is not written as a German translation.
            Assert.False(languages.GetLangStrings(languages.GetLanguage("German")).ContainsKey(untranslatedID));
            grid = Field<LanguageDataGrid>(Open<ucLanguageDesigner>("LanguageDesigner"), "m_LanguageGrid");
            row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "STR_WELCOME").Index;
            // Reopening the designer is expected to show the saved German text in the new string's
            // row.
            Assert.Equal("Willkommen", grid[2, row].FormattedValue);
        }

        [Fact]
        public void DesignerKeySequencesOpenOrActivateTheDesigners()
        {
            NewPortal();
            IWorkspace workspace = oXWorkSpace.WorkSpace;
            // Each step presses Ctrl+D and then a letter. The last "s" repeats the first, so it
            // should bring back the open security designer rather than open another.
            foreach (string key in new[] { "s", "o", "l", "s" })
            {
                // The active content is recorded first. PressKeys then waits until a different
                // content becomes active.
                IWindowContent active = workspace.ActivWindow == null ? null : workspace.ActivWindow.WindowContent;
                UI.PressKeys("keydown ctrl sleep 0.3 key d sleep 0.3 key " + key + " sleep 0.3 keyup ctrl",
                    () => workspace.ActivWindow != null && workspace.ActivWindow.WindowContent != active);
            }
            Assert.IsType<oXSecurityIDE>(workspace.ActivWindow.WindowContent);
            // Three contents in all show that the repeated sequence activated the existing
            // security designer instead of adding a fourth.
            Assert.Equal(3, workspace.WindowContents.Count);
            Assert.Single(workspace.WindowContents.OfType<ucOrganizationDesigner>());
            Assert.Single(workspace.WindowContents.OfType<ucLanguageDesigner>());
        }
    }
}

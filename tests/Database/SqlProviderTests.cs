/*
 * Tests the SQL database provider against a live server, one new database per test. Model,
 * CustomerRelation and CustomerView build a schema of customers and orders with a foreign key and
 * a joined view, and Model gives it a random database name. Open creates that database through the
 * data-model provider, then initializes the manager from the portal settings, which must by then
 * name the new database. Provider looks up typed sub-providers from that manager, and Names with
 * Where turn criteria items into a sorted list of customer names. The tests cover row reads and
 * writes, filters, schema upgrades, single definitions, security, organization data, a failed
 * login and the IDE's import of external tables.
 */
using System;
using System.Data;
using System.Linq;
using PortalBuilder.Base;
using PortalBuilder.DatabaseProvider;
using obleRix.Workspace;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;
using PortalBuilder.PortalManager;
using System.Windows.Forms;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;

namespace PortalBuilder.Tests.Database
{
    /// <summary>
    /// The SQL database provider against the SQL Server stand-in (stubs/SqlServer) that the
    /// settings file names; the stand-in must be running, as .ci/run starts it.
    /// </summary>
    public class SqlProviderTests
    {
        /// <summary>
        /// Builds an Int32 key column that refuses nulls. A group given two of these gets a
        /// composite key, as Lines does with OrderID and Line.
        /// </summary>
        static DGColumn Key(string name)
        {
            DGColumn column = new DGColumn(name, ColumnDataType.Int32);
            column.IsPrimaryKey = true;
            column.AllowDBNull = false;
            return column;
        }

        // A model of customers and their orders, with a relation and a view, in a database of its own.
        static IPortalDataModel Model()
        {
            IPortalDataModel model = DataModel.DataModelDesignerTests.NewPortal().Portal.DataModel;
            // "N" formats the GUID as 32 hex digits with no dashes, so the name is "pb" plus 10 of
            // them, 12 characters in all. Each test therefore creates and uses a database no other
            // run shares.
            model.Name = "pb" + Guid.NewGuid().ToString("N").Substring(0, 10);
            DataGroup customers = Group("Customers", Key("ID"), new DGColumn("Name", ColumnDataType.String), new DGColumn("Active", ColumnDataType.Boolean));
            DataGroup orders = Group("Orders", Key("ID"), new DGColumn("CustomerID", ColumnDataType.Int32), new DGColumn("Total", ColumnDataType.Float));
            model.DataGroups.Add(customers);
            model.DataGroups.Add(orders);
            // The relation is added before the view, which names it as the join between the two
            // groups.
            Relationship relation = CustomerRelation(orders);
            model.RelationShips.Add(relation);
            // The view joins customers to orders and shows Orders.Total under the alias
            // OrderTotal.
            model.DataViewGroups.Add(CustomerView("CustomerOrders", customers, orders, relation, "Total", "OrderTotal"));
            return model;
        }

        // The relation of a child group's CustomerID to the customers' ID.
        static Relationship CustomerRelation(DataGroup child)
        {
            Relationship relation = new Relationship();
            // For the Orders group this gives "FK_Orders_Customers". Because the name follows the
            // child, a relation for Notes gets a name of its own and can stand beside the orders
            // relation.
            relation.Name = "FK_" + child.Name + "_Customers";
            relation.ParentDataGroup = "Customers";
            relation.ParentDGColumn = "ID";
            relation.ChildDataGroup = child.Name;
            relation.ChildDGColumn = "CustomerID";
            return relation;
        }

        // A view of the customer's name and a column of the child group, led by the child.
        static DataViewGroup CustomerView(string name, IDataGroup customers, DataGroup child, Relationship relation, string column, string alias)
        {
            DataViewGroup view = new DataViewGroup();
            view.Name = name;
            view.DataGroups.Add(customers);
            view.DataGroups.Add(child);
            view.Relations.Add(relation);
            ((IDataViewGroup)view).DGColumns.Add(customers["Name"]);
            ((IDataViewGroup)view).DGColumns.Add(child[column]);
            // Aliases are keyed by "Group.Column". For orders the second key is "Orders.Total",
            // mapped to the alias passed in.
            view.Aliases.Add("Customers.Name", "CustomerName");
            view.Aliases.Add(child.Name + "." + column, alias);
            // The child group leads the view, so the join starts from the orders or notes rather
            // than from the customers.
            view.LeadingDataGroup = child.Name;
            return view;
        }

        // The provider as the runtime sets it up: created by name, then opened on the settings' database.
        static IDBProviderManager Open(IPortalDataModel model)
        {
            // The manager is made by the provider's name through oXDBProviderManagerFactory. No
            // connection exists until InitializeProvider runs.
            IDBProviderManager manager = oXDBProviderManagerFactory.Factory.Create("SQLDBProvider");
            // Create builds the database before the manager is initialized, because initialization
            // opens a connection to the database named in the settings.
            DBProviderReturn<bool> created = ((IDBDataModelProvider)manager.GetProvider(typeof(IDBDataModelProvider))).Create(model);
            Assert.True(created.Sucess, created.Exception == null ? "" : created.Exception.ToString());
            // The name is random, so this equality only holds if Create wrote the new database's
            // name into PortalConfig.Config. InitializeProvider reads that setting on the next
            // line.
            Assert.Equal(model.Name, PortalConfig.Config["KEY_SQLDatabase"]);
            manager.InitializeProvider(PortalConfig.Config);
            return manager;
        }

        static T Provider<T>(IDBProviderManager manager)
        {
            // Providers are looked up by interface type, and the result is cast to the interface
            // the caller asks for.
            return (T)manager.GetProvider(typeof(T));
        }

        static IDGRow Customer(IDataGroup customers, int id, string name)
        {
            IDGRow row = customers.NewRow();
            row.SetItemValue("ID", id);
            row.SetItemValue("Name", name);
            // Odd IDs are active, so IDs 1 and 3 are active and ID 2 is not.
            row.SetItemValue("Active", id % 2 == 1);
            return row;
        }

        /// <summary>
        /// Line is always 1, so two rows from this helper differ only by OrderID. A second call
        /// with the same order number therefore addresses an existing row.
        /// </summary>
        static IDGRow Line(IDataGroup lines, int order, string name)
        {
            IDGRow row = lines.NewRow();
            row.SetItemValue("OrderID", order);
            row.SetItemValue("Line", 1);
            row.SetItemValue("Name", name);
            return row;
        }

        /// <summary>
        /// Every item goes into one DBCriteria. With no items the criteria is empty and the whole
        /// Customers table comes back.
        /// </summary>
        static string[] Names(IDBDataModelProvider data, params DBCriteriaItem[] items)
        {
            DBCriteria criteria = new DBCriteria();
            foreach (DBCriteriaItem item in items)
                criteria.DBCriteriaItemsCollection.Add(item);
            DBProviderReturn<DataTable> table = data.GetDataTable("Customers", criteria);
            Assert.True(table.Sucess, table.Exception == null ? "" : table.Exception.ToString());
            // Sorting the names makes the assertions independent of the order in which the server
            // returns rows.
            return table.Object.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// The operator is one of the ValueOperator string constants. The value is always passed as
        /// text, even for the Int32 ID column.
        /// </summary>
        static DBCriteriaItem Where(string column, string op, string value)
        {
            DBCriteriaItem item = new DBCriteriaItem(column);
            item.ValueOperator = op;
            item.Value = value;
            return item;
        }

        [Fact]
        public void ProviderCreatesTheDatabaseAndKeepsItsRows()
        {
            IPortalDataModel model = Model();
            // Lines is added before Open so the new database already has a table with the
            // two-column key.
            model.DataGroups.Add(Group("Lines", Key("OrderID"), Key("Line"), new DGColumn("Name", ColumnDataType.String)));
            IDBProviderManager manager = Open(model);
            IDBDataModelProvider data = Provider<IDBDataModelProvider>(manager);
            IDataGroup customers = model.DataGroups["Customers"];
            // Each name's ID is its position in the array plus one, giving IDs 1, 2 and 3.
            foreach (string name in new[] { "Ann", "Bob", "Anton" })
                Assert.True(data.Insert(Customer(customers, Array.IndexOf(new[] { "Ann", "Bob", "Anton" }, name) + 1, name)).Sucess);

            Assert.Equal(new[] { "Ann", "Anton", "Bob" }, Names(data));
            Assert.Equal(new[] { "Bob" }, Names(data, Where("Name", ValueOperator.Equal, "Bob")));
            // For the same prefix, BeginWith and PartOf return the same two names, because no
            // third name contains it anywhere but at the start.
            Assert.Equal(new[] { "Ann", "Anton" }, Names(data, Where("Name", ValueOperator.BeginWith, "An")));
            Assert.Equal(new[] { "Ann", "Anton" }, Names(data, Where("Name", ValueOperator.PartOf, "An")));
            // The comparison "ID greater than 1" drops only the row with ID 1. This shows the text
            // "1" is compared as a number against the Int32 column.
            Assert.Equal(new[] { "Anton", "Bob" }, Names(data, Where("ID", ValueOperator.GreatThen, "1")));

            // GetRow takes the key values in an array, here the single ID of the second customer.
            DBProviderReturn<IDGRow> row = data.GetRow("Customers", new object[] { 2 });
            Assert.True(row.Sucess);
            Assert.Equal("Bob", row.Object.Item("Name").Value);
            row.Object.SetItemValue("Name", "Robert");
            Assert.True(data.Update(row.Object).Sucess);
            // After the rename and the delete of ID 1, IDs 2 and 3 remain, and the sorted list
            // shows the new name after the untouched one.
            Assert.True(data.Delete(data.GetRow("Customers", new object[] { 1 }).Object).Sucess);
            Assert.Equal(new[] { "Anton", "Robert" }, Names(data));

            // A row of a group keyed by two columns is updated by both.
            IDataGroup lines = model.DataGroups["Lines"];
            foreach (int order in new[] { 1, 2 })
                Assert.True(data.Insert(Line(lines, order, "Line of " + order)).Sucess);
            Assert.True(data.Update(Line(lines, 1, "Changed")).Sucess);
            // An empty DBCriteria returns every row of the group.
            DBProviderReturn<DataTable> table = data.GetDataTable("Lines", new DBCriteria());
            Assert.Equal(new[] { "Changed", "Line of 2" }, table.Object.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).OrderBy(n => n));

            // The engine scripts made the tables of the security provider.
            IDBArhivskiBroj archive = Provider<IDBArhivskiBroj>(manager);
            // After SetArhivskiBroj(10000), each GetArhivskiBroj call is expected to return the
            // next number: 10001, then 10002.
            archive.SetArhivskiBroj(10000);
            Assert.Equal(10001, archive.GetArhivskiBroj());
            Assert.Equal(10002, archive.GetArhivskiBroj());
        }
    
        [Fact]
        public void SecurityProvidersKeepAccountsRolesPermissionsAndTokens()
        {
            IDBProviderManager manager = Open(Model());
            IDBAccountProvider accounts = Provider<IDBAccountProvider>(manager);
            IDBRoleProvider roles = Provider<IDBRoleProvider>(manager);
            IDBPermissionProvider permissions = Provider<IDBPermissionProvider>(manager);

            // The account's ID is "7". The tokens below carry the same UserID, and
            // GetTokenByUsername is later called with the number 7.
            UserAccount ann = new UserAccount("7", "ann");
            ann.Password = "secret";
            ann.Active = true;
            Assert.True(accounts.CreateAccount(ann).Sucess);
            // The password is expected back as the same text that was stored.
            Assert.Equal("secret", accounts.GetUserAccount("ann").Object.Password);

            Role clerks = new Role();
            clerks.ID = 3;
            clerks.Name = "Clerks";
            clerks.Active = true;
            Assert.True(roles.CreateRole(clerks).Sucess);
            Assert.True(roles.RoleExists("Clerks").Object);
            RoleCollection annRoles = new RoleCollection();
            annRoles.Add(clerks);
            Assert.True(roles.AddUserToRoles(annRoles, ann).Sucess);
            // Membership is checked with the user's name and the role's ID, 3, while
            // GetUsersInRole below takes the role's name.
            Assert.True(roles.IsUserInRole("ann", 3).Object);
            Assert.Equal(new[] { "ann" }, roles.GetUsersInRole("Clerks").Object.Cast<IUserAccount>().Select(a => a.Name));
            Assert.Equal(new[] { "Clerks" }, roles.GetRolesForUser(ann).Object.Cast<IRole>().Select(r => r.Name));

            // A permission reaches the account through an enabled role only; by name and by ID.
            Permission orders = new Permission();
            orders.PermissionID = 11;
            orders.Name = "EditOrders";
            Assert.True(permissions.Create(orders).Sucess);
            PermissionCollection granted = new PermissionCollection();
            granted.Add(orders);
            Assert.True(roles.AddRolePermisions(clerks, granted).Sucess);
            Assert.True(accounts.HasPermission("ann", "EditOrders").Object);
            Assert.True(accounts.HasPermission("ann", 11).Object);
            // Disabling the role is expected to withdraw the permission, even though the role
            // still holds it and the account still belongs to the role.
            Assert.True(roles.DisableRole(clerks).Sucess);
            Assert.False(accounts.HasPermission("ann", "EditOrders").Object);

            // A token is valid until it expires.
            IDBTokenProvider tokens = Provider<IDBTokenProvider>(manager);
            foreach (int days in new[] { 1, -1 })
            {
                SecurityToken token = new SecurityToken();
                // The token IDs are 3 and 1 and the tokens are "t1" and "t-1". One expires a day
                // from now and the other expired a day ago.
                token.ID = days + 2;
                token.Token = "t" + days;
                token.UserID = "7";
                token.UserName = "ann";
                token.DateCreate = DateTime.Now;
                token.DateExpire = DateTime.Now.AddDays(days);
                Assert.True(tokens.Create(token).Sucess);
            }
            Assert.True(tokens.IsValid("t1").Object);
            // A valid token is also expected to report success, not just a true value.
            Assert.True(tokens.IsValid("t1").Sucess);
            Assert.False(tokens.IsValid("t-1").Object);
            // GetTokenByUsername is called with 7, the account's ID, and returns a token whose
            // UserID is "7".
            Assert.Equal("7", tokens.GetTokenByUsername(7).Object.UserID);

            // Out of the role, the account has none.
            Assert.True(roles.RemoveUserFromRoles(ann, annRoles).Sucess);
            Assert.Empty(roles.GetRolesForUser(ann).Object.Cast<IRole>());
        }

        [Fact]
        public void WrongPasswordGivesTheProvidersError()
        {
            // The config holds only the server, authorization and user name from the portal
            // settings, plus the master database and a wrong password. InitializeProvider is
            // expected to throw an exception whose message carries the server's "Login failed"
            // text.
            IDBProviderManager manager = oXDBProviderManagerFactory.Factory.Create("SQLDBProvider");
            ConfigCollection config = new ConfigCollection();
            foreach (string key in new[] { "KEY_SQLServer", "KEY_SQLAuthorization", "KEY_SQLUserName" })
                config[key] = PortalConfig.Config[key];
            config["KEY_SQLDatabase"] = "master";
            config["KEY_SQLPassword"] = "wrong";
            Exception error = Record.Exception(() => manager.InitializeProvider(config));
            Assert.Contains("Login failed", error.Message);
        }
    
        [Fact]
        public void ExternalDataGroupsBringInTheTablesOfADatabase()
        {
            // The source database is made first. A new portal is then opened in the IDE, which has
            // no groups of its own yet.
            IPortalDataModel source = Model();
            IDBDataModelProvider data = Provider<IDBDataModelProvider>(Open(source));
            IPortalManager manager = DataModel.DataModelDesignerTests.NewPortal();
            // The two handlers take the dialogs in the order they open. The first picks the SQL
            // group provider from the dialog's only list; the second fills in the connection
            // settings.
            Processes.ProcessTests.Dialogs(() => tellaRio.Factory.ExecudeCommand("IDE\\DataGroups\\External\\", null), dialog =>
            {
                ListBox providers = DataModel.DataModelDesignerTests.All<ListBox>(dialog.DialogContent.Control).Single();
                providers.SelectedItem = "SQLDatagroupProvider";
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            }, dialog =>
            {
                Control settings = dialog.DialogContent.Control;
                DataModel.DataModelDesignerTests.Field<RadioButton>(settings, "radioButtonSQL").Checked = true;
                foreach (string[] login in new[] { new[] { "txtUser", "KEY_SQLUserName" }, new[] { "txtPass", "KEY_SQLPassword" } })
                {
                    TextBox box = DataModel.DataModelDesignerTests.Field<TextBox>(settings, login[0]);
                    box.Text = (string)PortalConfig.Config[login[1]];
                    // Setting Text from code raises no Validating event. Invoking OnValidating
                    // runs the box's validation handlers as leaving the box would.
                    Pages.PageDesignerTests.Invoke(box, "OnValidating", new System.ComponentModel.CancelEventArgs());
                }
                // The server the settings name is listed; picking it lists its databases.
                ComboBox servers = DataModel.DataModelDesignerTests.Field<ComboBox>(settings, "cmbBoxFindSQLserver");
                servers.SelectedItem = PortalConfig.Config["KEY_SQLServer"];
                // The test of the connection answers in a message.
                string answer = null;
                // UI.Modal waits for the modal form that the Test Connection click opens. Its
                // private field msgbox_text is read by reflection.
                Assert.True(UI.Modal<Form>(() => Pages.PageDesignerTests.Invoke(DataModel.DataModelDesignerTests.Field<Control>(settings, "btnTestConnection"), "OnClick", EventArgs.Empty),
                    box => answer = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box)));
                // The text is compared with the language string rather than a literal, so the test
                // holds in any IDE language.
                Assert.Equal(cydeNex.Language.GetString("STR_Connection_Sucess"), answer);
                ComboBox databases = DataModel.DataModelDesignerTests.Field<ComboBox>(settings, "cmbDataBases");
                // The databases listed for the server must include the new source database, which
                // is then chosen by setting the combo box's text.
                Assert.Contains(source.Name, databases.Items.Cast<string>());
                databases.Text = source.Name;
                dialog.PreformClick(WorkspaceDialogButtons.OK);
            });
            // An external group is named by its table's three-part name.
            IDataGroup orders = manager.Portal.DataModel.DataGroups[source.Name + "..Orders"];
            Assert.True(orders.IsExternal);
            // The imported columns are expected in the table's own order, with the primary key
            // kept.
            Assert.Equal(new[] { "ID", "CustomerID", "Total" }, orders.DGColumns.Cast<IDGColumn>().Select(c => c.Name));
            Assert.True(orders.DGColumns["ID"].IsPrimaryKey);

            // A table added to the database comes in with Synchronize on the External node's menu,
            // is listed there and is saved with the portal.
            Ok(data.Create(Group("Notes", Key("ID"))));
            oXIDEServices.Services.GetService<IMenuService>().FindMenuCommandByPath(@"IDE\DatabaseTreePad\ConextMenu\ExternalDataGroups\Synhronise\").Run();
            TreeNode external = Tree().Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "External");
            Assert.Contains(source.Name + "..Notes", external.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The descriptor path is taken before saving. After LoadPortal the portal is read
            // through oXPortalManager.Manager rather than the earlier manager reference.
            string file = manager.PortalDescriptorFile;
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("LoadPortal", file));
            Assert.Contains(source.Name + "..Notes", oXPortalManager.Manager.Portal.DataModel.ExternalDataGroups.DataGroups.Select(g => g.Name));

            // An upgrade of that database keeps the table behind the external group: it cannot be made again.
            source.ExternalDataGroups = oXPortalManager.Manager.Portal.DataModel.ExternalDataGroups;
            Ok(data.Create(source));
            // Because the upgrade kept the table, creating Notes again fails: the table already
            // exists.
            Assert.False(data.Create(Group("Notes", Key("ID"))).Sucess);
        }
    
        /// <summary>
        /// Asserts success and puts the provider's exception, if any, into the failure message.
        /// </summary>
        static void Ok(DBProviderReturn<bool> done)
        {
            Assert.True(done.Sucess, done.Exception == null ? "" : done.Exception.ToString());
        }

        [Fact]
        public void SingleDefinitionsAddAGroupARelationAndAViewAndDropTheRelation()
        {
            IPortalDataModel model = Model();
            IDBProviderManager manager = Open(model);
            IDBDataModelProvider data = Provider<IDBDataModelProvider>(manager);
            // Notes is defined only after the database exists, so it is made on its own through
            // Create rather than by a full model upgrade.
            DataGroup notes = Group("Notes", Key("ID"), new DGColumn("CustomerID", ColumnDataType.Int32), new DGColumn("Text", ColumnDataType.String));
            model.DataGroups.Add(notes);
            Ok(data.Create(notes));
            Relationship relation = CustomerRelation(notes);
            model.RelationShips.Add(relation);
            Ok(data.Create(relation));

            // A note of a missing customer is refused while the relation stands, and taken once it is dropped.
            IDGRow note = notes.NewRow();
            note.SetItemValue("ID", 1);
            note.SetItemValue("CustomerID", 7);
            note.SetItemValue("Text", "Call back");
            // No customers exist, so CustomerID 7 has no parent and the foreign key refuses the
            // insert.
            Assert.False(data.Insert(note).Sucess);
            // Delete with a relation drops its constraint, after which the same row inserts.
            Ok(data.Delete(relation));
            Ok(data.Insert(note));

            // The view still passes the relation for its join, though its constraint is no longer
            // in the database.
            DataViewGroup view = CustomerView("CustomerNotes", model.DataGroups["Customers"], notes, relation, "Text", "NoteText");
            // A column whose alias is empty keeps its own name.
            view.Aliases["Customers.Name"] = "";
            Ok(data.CreateView(view));
            // A second CreateView under the same name is expected to fail, because the view
            // already exists.
            Assert.False(data.CreateView(view).Sucess);
        }

        [Fact]
        public void ChangedModelUpgradesTheDatabase()
        {
            IPortalDataModel model = Model();
            // Notes and Lines are in the model when the database is first made, so the changes
            // below act on existing tables.
            model.DataGroups.Add(Group("Notes", Key("ID"), new DGColumn("Text", ColumnDataType.String)));
            model.DataGroups.Add(Group("Lines", Key("OrderID"), Key("Line"), new DGColumn("Name", ColumnDataType.String)));
            IDBProviderManager manager = Open(model);
            IDBDataModelProvider data = Provider<IDBDataModelProvider>(manager);

            // A column added, one retyped and a group dropped: Create upgrades the existing database.
            model.DataGroups["Customers"].AddColumn(new DGColumn("Born", ColumnDataType.DateTime));
            model.DataGroups["Orders"].DGColumns["Total"].DataType = ColumnDataType.Int32;
            model.DataGroups.Remove(model.DataGroups["Notes"]);
            // The lines' key changes its second column to a new text column, and the view is sorted.
            model.DataGroups["Lines"].DGColumns["Line"].IsPrimaryKey = false;
            DGColumn part = new DGColumn("Part", ColumnDataType.String);
            part.IsPrimaryKey = true;
            model.DataGroups["Lines"].AddColumn(part);
            // The sort key uses the same "Group.Column" form as the view's aliases.
            model.DataViewGroups["CustomerOrders"].SortDGColumn.Add("Orders.Total", SortType.Descending);
            // Create on a database that already exists upgrades it to the changed model instead of
            // failing.
            DBProviderReturn<bool> upgraded = data.Create(model);
            Assert.True(upgraded.Sucess, upgraded.Exception == null ? "" : upgraded.Exception.ToString());

            IDGRow customer = Customer(model.DataGroups["Customers"], 1, "Ann");
            customer.SetItemValue("Born", new DateTime(1990, 5, 17));
            Assert.True(data.Insert(customer).Sucess);
            // A null criteria also returns all rows, like an empty DBCriteria.
            DataTable customers = data.GetDataTable("Customers", null).Object;
            Assert.Equal(new DateTime(1990, 5, 17), customers.Rows[0]["Born"]);
            // The retyped Total column is expected to come back as int, showing the column's type
            // changed in the table.
            Assert.Equal(typeof(int), data.GetDataTable("Orders", null).Object.Columns["Total"].DataType);
            foreach (int order in new[] { 1, 2 })
            {
                IDGRow line = Line(model.DataGroups["Lines"], order, "Line of " + order);
                // Part is set on each row because it now belongs to the key. The two rows still
                // differ by OrderID.
                line.SetItemValue("Part", "A-7");
                Ok(data.Insert(line));
            }
        }
    
        [Fact]
        public void OrganizationKeepsItsUnitsAndTheirPersons()
        {
            IDBProviderManager manager = Open(Model());
            IDBOrganizationProvider organizations = Provider<IDBOrganizationProvider>(manager);
            IDBPersonProvider persons = Provider<IDBPersonProvider>(manager);
            IDBOrganizationUnitProvider units = Provider<IDBOrganizationUnitProvider>(manager);

            Organization shop = new Organization();
            shop.ID = 1;
            shop.Name = "Shop";
            shop.Address = "Main Street 1";
            Assert.True(organizations.Create(shop).Sucess);
            OrganizationUnit sales = new OrganizationUnit();
            sales.ID = "U1";
            sales.Name = "Sales";
            OrganizationUnitCollection shopUnits = new OrganizationUnitCollection();
            shopUnits.Add(sales);
            DBProviderReturn<bool> added = organizations.AddUnitsToOrganization(shopUnits, shop);
            // Checking Exception before Sucess lets a failure show the provider's exception.
            Assert.Null(added.Exception);
            Assert.True(added.Sucess);
            // The organization is read back by its name, and the address is expected to survive
            // the round trip.
            Assert.Equal("Main Street 1", organizations.GetOrganization("Shop").Object.Address);
            Assert.Equal("Sales", organizations.GetOrganizationUnits(shop).Object.Cast<IOrganizationUnit>().Single().Name);

            Person ann = new Person();
            // A person is identified by the account ID 7, which PersonExsist, GetPerson and
            // UpdatePerson all take.
            ann.UserAccountID = 7;
            ann.FirstName = "Ann";
            ann.LastName = "Lee";
            Assert.True(persons.CreatePerson(ann).Sucess);
            Assert.True(persons.PersonExsist(7).Object);
            ann.LastName = "Lee-Smith";
            Assert.True(persons.UpdatePerson(ann).Sucess);
            Assert.Equal("Lee-Smith", persons.GetPerson(7).Object.LastName);
            // The person is linked to the unit whose string ID is "U1". The unit's person list is
            // then expected to hold exactly that person.
            Assert.True(units.AddPersonInOrganizationUnit(ann, sales).Sucess);
            Assert.True(units.IsPersonInOrganizationUnit(ann, sales).Object);
            Assert.Equal("Ann", units.GetPersonsInOrganizationUnit(sales).Object.Cast<IPerson>().Single().FirstName);
        }
    }
}

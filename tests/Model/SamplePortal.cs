/*
 * Builds a portal descriptor with content in every model part: data groups and a view, four pages
 * of different kinds with controls, a process, navigation, layout frames and an organization. Some
 * items refer to each other by name, such as the button to its process, node and transition, and
 * the fields and pages to "Customers". Others refer by object, such as nodes to pages and
 * navigation to the home page. The persistence and service tests check both kinds of link after a
 * round trip. The portal comes from the new descriptor and is filled in place.
 */
using System;
using System.Drawing;
using System.Web.UI.WebControls;
using PortalBuilder.Model;

namespace PortalBuilder.Tests.Model
{
    /// <summary>
    /// A portal with something in every part, built by hand as the designers build one.
    /// </summary>
    static class SamplePortal
    {
        public static PortalDescriptor Create(string name)
        {
            PortalDescriptor descriptor = new PortalDescriptor();
            descriptor.Name = name;
            CPortal portal = descriptor.Portal;

            // The default data groups go in first; the persistence test expects the group count to
            // be this list plus Customers.
            foreach (IDataGroup dg in PortalDataModel.CreateDefaultDataGroups())
                portal.DataModel.DataGroups.Add(dg);
            DataGroup customers = new DataGroup();
            customers.Name = "Customers";
            // Default columns are added before Name and Active, giving the seven-column order the
            // persistence test checks.
            foreach (IDGColumn column in DataGroup.CreateDefaultColumns())
                customers.AddColumn(column);
            customers.AddColumn(new DGColumn("Name", ColumnDataType.String));
            customers.AddColumn(new DGColumn("Active", ColumnDataType.Boolean));
            for (int i = 1; i <= 2; i++)
            {
                IDGRow row = customers.NewRow();
                // Row i gets RowID i and the name "Customer i". Active is true only for row 1, so
                // row 2 is the one holding false.
                row.SetItemValue("RowID", i);
                row.SetItemValue("Name", "Customer " + i);
                row.SetItemValue("Active", i == 1);
                customers.Rows.Add(row);
            }
            portal.DataModel.DataGroups.Add(customers);

            DataViewGroup view = new DataViewGroup();
            view.Name = "CustomerView";
            view.DataGroups.Add(customers);
            ((IDataViewGroup)view).DGColumns.Add(customers["Name"]);
            // The alias key joins group and column with a dot, and the view shows Name as
            // CustomerName.
            view.Aliases.Add("Customers.Name", "CustomerName");
            view.LeadingDataGroup = "Customers";
            portal.DataModel.DataViewGroups.Add(view);

            PortalPage home = new PortalPage();
            home.PageName = "Home";
            CLabel label = new CLabel();
            label.ModelName = "Welcome";
            label.Text = "Welcome";
            label.X = 10;
            label.Y = 20;
            label.Width = Unit.Pixel(120);
            label.ForeColor = Color.Navy;
            home.PortalControls.Add(label);
            CButton button = new CButton();
            button.ModelName = "Order";
            button.X = 10;
            button.Y = 60;
            button.Process = "Ordering";
            // The button names its process, node and transition by string. These match the
            // "Ordering" process, "Enter" node and "Save" transition built below.
            button.Node = "Enter";
            button.Transition = "Save";
            home.PortalControls.Add(button);
            DynamicFilter filter = new DynamicFilter();
            filter.ModelName = "Search";
            filter.DataGroupName = "Customers";
            // The criterion reads "Name begins with Cu", which both sample customer names satisfy.
            PortalBuilder.Base.DBCriteriaItem criterion = new PortalBuilder.Base.DBCriteriaItem("Name");
            criterion.ValueOperator = PortalBuilder.Base.ValueOperator.BeginWith;
            criterion.Value = "Cu";
            filter.FilterCriteria.DBCriteriaItemsCollection.Add(criterion);
            home.PortalControls.Add(filter);

            PortalInsertPage insert = new PortalInsertPage();
            insert.PageName = "NewCustomer";
            insert.DataGroup = "Customers";
            CEditField nameField = new CEditField();
            nameField.ModelName = "CustomerName";
            nameField.DataGroup = "Customers";
            nameField.DataColumn = "Name";
            nameField.X = 100;
            nameField.Y = 40;
            insert.PortalControls.Add(nameField);
            PortalSelectPage select = new PortalSelectPage();
            select.PageName = "EditCustomer";
            select.DataGroup = "Customers";
            PortalPreviewPage preview = new PortalPreviewPage();
            preview.PageName = "ShowCustomer";
            preview.DataGroup = "Customers";
            // Page order matters because tests reach pages by index: Home at 0, NewCustomer at 1,
            // EditCustomer at 2 and ShowCustomer at 3.
            foreach (PortalPage page in new PortalPage[] { home, insert, select, preview })
                portal.PageControlModel.Pages.Add(page);
            portal.PageControlModel.PortalStartupPage = home;

            PortalProcess process = new PortalProcess();
            process.ProcessName = "Ordering";
            ProcessNode enter = new ProcessNode();
            enter.Name = "Enter";
            // Enter opens the insert page and Done opens the preview page; each node points back
            // to its process.
            enter.Page = insert;
            enter.Process = process;
            ProcessNode done = new ProcessNode();
            done.Name = "Done";
            done.Page = preview;
            done.Process = process;
            NodeTransition save = new NodeTransition();
            save.Name = "Save";
            save.StartNode = enter;
            // The transition is linked both ways: it names its start and end nodes, and it is
            // added to the start node's collection.
            save.EndNode = done;
            SampleAction action = new SampleAction();
            ((SampleActionConfig)action.Config).Message = "saved";
            save.Actions.Add(action);
            enter.TransitionCollection.Add(save);
            process.Nodes.Add(enter);
            process.Nodes.Add(done);
            process.StartNode = enter;
            process.CurrentNode = enter;
            portal.ProcessModel.ProcessCollection.Add(process);

            NavigationNode homeNode = new NavigationNode();
            homeNode.Name = "HomeNode";
            homeNode.Page = home;
            // The home node hangs under the navigation model's root node and points at the home
            // page object itself.
            homeNode.ParentNode = portal.NavigationModel.RootNode;
            homeNode.Navigation = portal.NavigationModel;
            portal.NavigationModel.RootNode.Nodes.Add(homeNode);

            portal.LayoutModel.Name = "Main";
            PortalLayoutFrameApplication application = new PortalLayoutFrameApplication();
            application.Name = "Pages";
            application.FramePosition = new Point(0, 100);
            application.FrameSize = new Size(800, 500);
            portal.LayoutModel.FrameCollection.Add(application);
            PortalLayoutFrameMenu menu = new PortalLayoutFrameMenu();
            menu.Name = "Menu";
            // The menu frame gets a size but no position.
            menu.FrameSize = new Size(800, 100);
            portal.LayoutModel.FrameCollection.Add(menu);

            portal.OrganizationModel.Organization.Name = "Contoso";
            OrganizationUnit sales = new OrganizationUnit();
            sales.ID = "1";
            sales.Name = "Sales";
            OrganizationUnit north = new OrganizationUnit();
            north.ID = "2";
            north.Name = "North";
            sales.Units.Add(north);
            portal.OrganizationModel.OrganizationUnits.Add(sales);
            Person person = new Person();
            // Only FirstName and LastName are set here, and the tests expect FullName to read "Ann
            // Lee".
            person.UserAccountID = 7;
            person.FirstName = "Ann";
            person.LastName = "Lee";
            portal.OrganizationModel.Persons.Add(person);
            return descriptor;
        }
    }
}

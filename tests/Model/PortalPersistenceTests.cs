/*
 * Saves the hand-built sample portal to a fresh temp folder, then checks the result on disk, after
 * loading it back, and after copying it. Save starts the program and registers the tests' action
 * assembly, so each test can call it first. The saver writes a .pdsr descriptor next to a folder
 * named after the portal. That folder holds the portal's main XML file and one subfolder per model
 * part. The loaded descriptor is then compared, part by part, with what SamplePortal built.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using PortalBuilder.Actions;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using Xunit;

namespace PortalBuilder.Tests.Model
{
    public class PortalPersistenceTests
    {
        /// <summary>
        /// Each call gives a new, empty folder under the temp path, named with a GUID in "N" form
        /// (32 hex digits, no dashes), so tests never read each other's files.
        /// </summary>
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pb-portal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        static string Save(PortalDescriptor descriptor, string folder)
        {
            Program.Start();
            // Registers the assembly that holds SampleAction, so the action on the sample
            // process's "Save" transition can be written and read back.
            oXActionManager.Manager.AddActions(typeof(SampleAction).Assembly);
            // The descriptor file is named after the descriptor, so "Shop" gives "Shop.pdsr" in
            // the folder.
            string file = Path.Combine(folder, descriptor.Name + ".pdsr");
            Assert.True(oXPortalSaver.Saver.Save(descriptor, file));
            return file;
        }

        [Fact]
        public void PortalIsSavedAsDescriptorAndPartFiles()
        {
            string folder = NewFolder();
            PortalDescriptor descriptor = SamplePortal.Create("Shop");
            string file = Save(descriptor, folder);

            Assert.True(File.Exists(file));
            // The part files go to a folder beside the descriptor with the same name, and the
            // portal's own file is named by its UMID.
            string portalFolder = Path.Combine(folder, "Shop");
            string main = Path.Combine(portalFolder, descriptor.Portal.UMID + ".xml");
            Assert.True(File.Exists(main));
            foreach (string part in new[] { "Data", "Organization", "Pages", "Processes", "Navigation", "Layout" })
            {
                // Each listed part folder must hold at least one XML file, and loading each into
                // an XmlDocument throws if the file is not well-formed XML.
                string[] files = Directory.GetFiles(Path.Combine(portalFolder, part), "*.xml");
                Assert.NotEmpty(files);
                foreach (string partFile in files)
                    new XmlDocument().Load(partFile);
            }
            // SamplePortal adds four pages (Home, NewCustomer, EditCustomer, ShowCustomer), and
            // each gets one file.
            Assert.Equal(4, Directory.GetFiles(Path.Combine(portalFolder, "Pages")).Length);
            Assert.False(Directory.Exists(Path.Combine(portalFolder, "Temp")));

            // Saving again keeps what the second save wrote.
            PortalPage added = new PortalPage();
            added.PageName = "About";
            // The page count goes from 4 to 5, so a reload showing 5 can only come from the files
            // of the save over the first one.
            descriptor.Portal.PageControlModel.Pages.Add(added);
            Save(descriptor, folder);
            Assert.Equal(5, oXPortalSaver.Saver.Load(file, true).Portal.PageControlModel.Pages.Count);
        }

        [Fact]
        public void SavedPortalLoadsBackEqual()
        {
            string folder = NewFolder();
            PortalDescriptor saved = SamplePortal.Create("Shop");
            DGFilter roles = new DGFilter();
            roles.ModelName = "Roles";
            // Two filter items with role IDs 1 and 2 are put on the home page so their order can
            // be checked after loading.
            roles.Filter.Add(new DGFilterItem { RoleID = 1 });
            roles.Filter.Add(new DGFilterItem { RoleID = 2 });
            ((PortalPage)saved.Portal.PageControlModel.Pages[0]).PortalControls.Add(roles);
            string file = Save(saved, folder);

            PortalDescriptor loaded = oXPortalSaver.Saver.Load(file, true);
            CPortal portal = loaded.Portal;

            Assert.Equal("Shop", loaded.Name);
            Assert.Equal(saved.Portal.UMID, portal.UMID);

            IDataGroup customers = portal.DataModel.DataGroups["Customers"];
            Assert.Equal(saved.Portal.DataModel.DataGroups["Customers"].UMID, customers.UMID);
            // The expected list has five columns ahead of Name and Active, in the order
            // SamplePortal added them from CreateDefaultColumns.
            Assert.Equal(new[] { "RowID", "InsertAccount", "InsertDate", "UpdateAccount", "UpdateDate", "Name", "Active" }, customers.DGColumns.Select(c => c.Name));
            Assert.True(customers["RowID"].IsPrimaryKey);
            Assert.Equal(2, customers.Rows.Cast<IDGRow>().Count());
            IDGRow second = customers.Rows.Cast<IDGRow>().ElementAt(1);
            Assert.Equal("Customer 2", second.Item("Name").Value);
            // SamplePortal sets Active to i == 1, so row 1 is true and row 2, read here, is false.
            Assert.Equal(false, second.Item("Active").Value);
            // The sample adds every default data group plus Customers, so the count is the length
            // of the default list plus one.
            Assert.Equal(PortalDataModel.DefaultDataGroupsList.Count + 1, portal.DataModel.DataGroups.Count);

            IDataViewGroup view = portal.DataModel.DataViewGroups["CustomerView"];
            Assert.Equal("Name", view.DGColumns[0].Name);
            // The alias was stored under the key "Customers.Name", which is the group name and
            // column name joined with a dot.
            Assert.Equal("CustomerName", view.GetAlias(view.DGColumns[0]));
            Assert.Equal("Customers", view.LeadingDataGroup);

            PortalPage home = (PortalPage)portal.PageControlModel.Pages[0];
            Assert.Equal("Home", home.PageName);
            // Same rather than Equal: the startup page must resolve to the loaded page object in
            // the pages list, not to a second copy.
            Assert.Same(home, portal.PageControlModel.PortalStartupPage);
            IPortalControl label = home.PortalControls["Welcome"];
            Assert.IsType<CLabel>(label);
            Assert.Equal(10, label.X);
            Assert.Equal(20, label.Y);
            Assert.Equal(120, label.Width.Value);
            // Colours are compared as ARGB values, since System.Drawing.Color equality also weighs
            // whether a colour is a named one.
            Assert.Equal(System.Drawing.Color.Navy.ToArgb(), label.ForeColor.ToArgb());
            // A border colour that was never set stays unset.
            Assert.True(label.BorderColor.IsEmpty);
            CButton button = (CButton)home.PortalControls["Order"];
            Assert.Equal("Ordering", button.Process);
            Assert.Equal("Save", button.Transition);
            DynamicFilter filter = (DynamicFilter)home.PortalControls["Search"];
            Assert.Equal("Customers", filter.DataGroupName);
            Assert.Equal("Name", filter.FilterCriteria.DBCriteriaItemsCollection[0].ColumnName);
            Assert.Equal("Cu", filter.FilterCriteria.DBCriteriaItemsCollection[0].Value);
            Assert.Equal(new[] { 1, 2 }, ((DGFilter)home.PortalControls["Roles"]).Filter.Cast<IDGFilterItem>().Select(i => i.RoleID));
            PortalInsertPage insert = (PortalInsertPage)portal.PageControlModel.Pages[1];
            Assert.Equal("Customers", insert.DataGroup);
            CEditField field = (CEditField)insert.PortalControls["CustomerName"];
            Assert.Equal("Customers", field.DataGroup);
            Assert.Equal("Name", field.DataColumn);
            Assert.Same(insert, field.ParentPage);
            Assert.IsType<PortalSelectPage>(portal.PageControlModel.Pages[2]);
            Assert.IsType<PortalPreviewPage>(portal.PageControlModel.Pages[3]);

            IPortalProcess process = portal.ProcessModel.ProcessCollection["Ordering"];
            IProcessNode enter = process.Nodes["Enter"];
            Assert.Same(enter, process.StartNode);
            // The node's page is matched by UMID here, while the navigation node's page below must
            // be the very same object.
            Assert.Equal(insert.UMID, enter.Page.UMID);
            INodeTransition transition = enter.TransitionCollection["Save"];
            Assert.Same(enter, transition.StartNode);
            Assert.Same(process.Nodes["Done"], transition.EndNode);
            SampleAction action = (SampleAction)transition.Actions[0];
            Assert.Equal("saved", ((SampleActionConfig)action.Config).Message);

            INavigationNode homeNode = portal.NavigationModel.RootNode.Nodes[0];
            Assert.Equal("HomeNode", homeNode.Name);
            Assert.Same(home, homeNode.Page);

            Assert.Equal("Main", portal.LayoutModel.Name);
            Assert.IsType<PortalLayoutFrameApplication>(portal.LayoutModel.FrameCollection["Pages"]);
            // The application frame keeps its position of (0, 100). The menu frame had no position
            // set, so only its type is checked.
            Assert.Equal(new System.Drawing.Point(0, 100), portal.LayoutModel.FrameCollection["Pages"].FramePosition);
            Assert.IsType<PortalLayoutFrameMenu>(portal.LayoutModel.FrameCollection["Menu"]);

            Assert.Equal("Contoso", portal.OrganizationModel.Organization.Name);
            IOrganizationUnit sales = portal.OrganizationModel.OrganizationUnits["Sales"];
            Assert.Equal("North", sales.Units["North"].Name);
            Assert.Equal("Ann Lee", portal.OrganizationModel.Persons[0].FullName);
        }

        [Fact]
        public void PortalDataIsCopiedToAnotherFolder()
        {
            string folder = NewFolder();
            string file = Save(SamplePortal.Create("Shop"), folder);
            string copy = Path.Combine(NewFolder(), "Copy.pdsr");

            Assert.True(oXPortalSaver.Saver.CopyPortalData(file, copy));

            // The copy's data folder is named after the copy's file, so "Copy.pdsr" gives a "Copy"
            // folder beside it.
            string copiedFolder = Path.Combine(Path.GetDirectoryName(copy), "Copy");
            // Counting files in all subfolders on both sides checks that every part file came
            // across, though not their contents.
            Assert.Equal(Directory.GetFiles(Path.Combine(folder, "Shop"), "*", SearchOption.AllDirectories).Length,
                Directory.GetFiles(copiedFolder, "*", SearchOption.AllDirectories).Length);
        }
    }
}

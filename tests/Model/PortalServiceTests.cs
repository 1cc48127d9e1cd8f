/*
 * Gets services from the started program and checks four things: the GUID service, the model
 * manager's lookups, the manager's refusal of a duplicate UMID, and the repository's mapping of
 * models to file paths.
 */
using System;
using System.IO;
using System.Linq;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;
using Xunit;

namespace PortalBuilder.Tests.Model
{
    public class PortalServiceTests
    {
        /// <summary>
        /// Program.Start runs before each lookup, so a test does not depend on another test having
        /// started the program.
        /// </summary>
        static T Service<T>() where T : class
        {
            Program.Start();
            return oXPortalServices.Services.GetService<T>();
        }

        [Fact]
        public void GuidServiceGivesDistinctIdsOfTheRequestedLength()
        {
            IGUIDService guids = Service<IGUIDService>();
            // Two hundred draws give any repeat within one run a fair chance to show up in the
            // Distinct count below.
            string[] ids = Enumerable.Range(0, 200).Select(i => guids.GetGUID(12)).ToArray();
            Assert.All(ids, id => Assert.Equal(12, id.Length));
            Assert.Equal(ids.Length, ids.Distinct().Count());
            Assert.Equal(guids.DefaultLength, guids.GetGUID().Length);
        }

        [Fact]
        public void ModelManagerFindsModelsOfTheSetPortal()
        {
            IPortalModelManagerService manager = Service<IPortalModelManagerService>();
            CPortal portal = SamplePortal.Create("Shop").Portal;
            // SetPortal must succeed before the Get calls, which look models up in the portal set
            // here.
            Assert.True(manager.SetPortal(portal).Sucess);

            PortalPage home = (PortalPage)portal.PageControlModel.Pages[0];
            Assert.Same(home, manager.GetModel(home.UMID).Object);
            IPortalControl label = home.PortalControls["Welcome"];
            Assert.Same(label, manager.GetModel(label.UMID).Object);
            Assert.Same(portal.DataModel.DataGroups["Customers"], manager.GetDataGroup("Customers").Object);
            Assert.Equal("Name", manager.GetDGColumn("Customers", "Name").Object.Name);

            // An unknown name gives a failed result with a null object rather than an exception. A
            // column lookup under an unknown group fails the same way.
            ServiceReturn<IDataGroup> unknown = manager.GetDataGroup("NoSuchGroup");
            Assert.False(unknown.Sucess);
            Assert.Null(unknown.Object);
            Assert.False(manager.GetDGColumn("NoSuchGroup", "Name").Sucess);
        }

        [Fact]
        public void ModelManagerRefusesTwoModelsWithOneUmid()
        {
            IPortalModelManagerService manager = Service<IPortalModelManagerService>();
            CPortal portal = SamplePortal.Create("Shop").Portal;
            PortalPage home = (PortalPage)portal.PageControlModel.Pages[0];
            // Copying Welcome's UMID onto Order leaves two controls on one page with the same
            // UMID.
            home.PortalControls["Order"].UMID = home.PortalControls["Welcome"].UMID;

            Exception error = Assert.Throws<InvalidOperationException>(() => manager.SetPortal(portal));
            Assert.Contains("Duplicate UMID", error.Message);
        }

        [Fact]
        public void RepositoryMapsEachModelToTheFileOfItsType()
        {
            IPortalRepositoryService repository = Service<IPortalRepositoryService>();
            PortalDescriptor descriptor = SamplePortal.Create("Shop");
            string folder = Path.Combine(Path.GetTempPath(), "pb-repo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            repository.SetPortalDescriptor(descriptor, Path.Combine(folder, "Shop.pdsr"), true);

            // Paths are built with backslashes, so these expectations hold only for Windows-style
            // paths.
            string portalFolder = folder + "\\Shop";
            PortalPage home = (PortalPage)descriptor.Portal.PageControlModel.Pages[0];
            Assert.Equal(portalFolder + "\\Pages\\" + home.UMID + ".xml", repository.GetPortalRepository(home));
            Assert.Equal(portalFolder + "\\Data\\" + descriptor.Portal.DataModel.UMID + ".xml", repository.GetPortalRepository(descriptor.Portal.DataModel));
            Assert.Equal(portalFolder + "\\" + descriptor.Portal.UMID + ".xml", repository.GetPortalRepository(descriptor.Portal));
            // PortalFile is kept relative to the descriptor's folder, while the repository returns
            // full paths.
            Assert.Equal("Shop\\" + descriptor.Portal.UMID + ".xml", descriptor.PortalFile);
            // A fresh label that is not part of the described portal is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => repository.GetPortalRepository(new CLabel()));
        }
    }
}

using System.IO;
using PortalBuilder.Model;
using Xunit;

namespace PortalBuilder.Tests.Web
{
    public class WebRuntimeTests : IClassFixture<PortalSite>
    {
        readonly PortalSite m_Site;

        public WebRuntimeTests(PortalSite site)
        {
            m_Site = site;
        }

        [Fact]
        public void PagesAreGeneratedAndTheDatabaseCreatedFromThePortal()
        {
            Assert.Equal("DONE", m_Site.SetupAnswer);
            Assert.True(File.Exists(Path.Combine(m_Site.Folder, "Pages", m_Site.InsertPage.PageName + ".aspx")));
            Assert.True(File.Exists(Path.Combine(m_Site.Folder, "Pages", m_Site.ListPage.PageName + ".aspx")));
            Assert.True(File.Exists(Path.Combine(m_Site.Folder, "Main.aspx")));
        }
    }
}

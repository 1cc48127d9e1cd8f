/*
 * Runs each test against the one web site that the PortalSite fixture builds, starts and finally
 * stops. Each test uses its own Browser instances, so each has its own cookies and session. Most
 * tests log ann in, open a page through its UMID ".umid" address and post the form back. The form
 * field names are built as page name, "$", control model name, "$ctl00", and the postback argument
 * is the button's transition name. All tests share one site and one database, so rows from one
 * test stay for the others. Because of that, tests look for their own items rather than exact
 * tables, and some read the database through PortalSite.Execute.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PortalBuilder.Model;
using Xunit;

namespace PortalBuilder.Tests.Web
{
    /// <summary>
    /// The web application running a portal made in the IDE, over HTTP on 127.0.0.1.
    /// </summary>
    public class WebRuntimeTests : IClassFixture<PortalSite>
    {
        /// <summary>
        /// xUnit makes this fixture once for the class and hands the same instance to every test,
        /// then disposes it after the last one, which stops the site.
        /// </summary>
        readonly PortalSite m_Site;

        public WebRuntimeTests(PortalSite site)
        {
            m_Site = site;
        }

        /// <summary>
        /// Keeps only cells whose content has no tags, so cells holding the row action links are
        /// skipped and empty cells come back as "". For example,
        /// "&lt;td&gt;Apples&lt;/td&gt;&lt;td&gt;12&lt;/td&gt;" gives Apples and 12.
        /// </summary>
        static string[] Cells(string html)
        {
            return Regex.Matches(html, "<td[^>]*>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        // Enters a row on the insert page (of orders unless another is given) and clicks its
        // button, which runs the process.
        string EnterOrder(Browser user, string item, string quantity, IPortalPage page = null)
        {
            // A null page means the orders insert page.
            page = page ?? m_Site.InsertPage;
            // The .umid address redirects to the generated page, and Address keeps that final
            // path, which is then used as the post target.
            string html = user.Get(page.UMID + ".umid");
            // Only the Item and Quantity inputs are filled. The default columns are left out and
            // are sent only if they are hidden fields, because Form copies nothing else from the
            // page.
            Dictionary<string, string> fields = page.PortalControls.OfType<CBindEditFiled>().Where(e => e.DataColumn == "Item" || e.DataColumn == "Quantity")
                .ToDictionary(e => page.PageName + "$" + e.ModelName + "$ctl00", e => e.DataColumn == "Item" ? item : quantity);
            // Single throws unless the page has exactly one button.
            CButton save = page.PortalControls.OfType<CButton>().Single();
            // The answer is the page the transition ends on; for both the orders Save and the
            // invoices Bill transitions, that is the list page.
            return user.PostBack(user.Address.TrimStart('/'), html, page.PageName + "$" + save.ModelName, save.Transition, fields);
        }

        [Fact]
        public void PagesAreGeneratedAndTheDatabaseCreatedFromThePortal()
        {
            // The fixture asks only once, so anything but "DONE" means the first request to the
            // setup handler failed.
            Assert.Equal("DONE", m_Site.SetupAnswer);
            Assert.True(File.Exists(Path.Combine(m_Site.Folder, "Pages", m_Site.InsertPage.PageName + ".aspx")));
            Assert.True(File.Exists(Path.Combine(m_Site.Folder, "Pages", m_Site.ListPage.PageName + ".aspx")));
            Assert.True(File.Exists(Path.Combine(m_Site.Folder, "Main.aspx")));
        }

        [Fact]
        public void WithoutALicenceTheEntryPageShowsTheMachineKeyAndRefusesAWrongVendorNumber()
        {
            Browser visitor = new Browser();
            string licence = visitor.Get("Default.aspx");
            // With no licence, Default.aspx redirects to the licence page.
            Assert.Equal("/License.aspx", visitor.Address);
            Assert.Matches("<span id=\"machineKey\">\\d+-\\d+-\\d+-\\d+</span>", licence);
            // Sends a made-up vendor number with the register button, as the form would post it.
            string refused = visitor.PostBack("License.aspx", licence, "", "", new Dictionary<string, string> { { "vendorNo", "1234-56789-0000-00" }, { "btnRegister", "OK" } });
            Assert.Contains("Invalid vendor number", refused);
            // A refused number writes no key file into the site.
            Assert.False(File.Exists(Path.Combine(m_Site.Folder, "VendorKey.key")));
        }

        [Fact]
        public void LayoutPageShowsItsFramesItsMenuAndTheApplicationFrameTheStartupPageInItsLanguage()
        {
            Browser visitor = new Browser();
            string main = visitor.Get("Main.aspx");
            // The application frame loads _app_page.aspx, which redirects to the portal's startup
            // page.
            Assert.Contains("src=\"_app_page.aspx\"", main);
            // The menu frame links each navigation node to its page, in the application frame.
            Assert.Matches("href=\"/?" + m_Site.InsertPage.UMID + ".umid\"[^>]*target=\"_application\"[^>]*>New order<", main);
            Assert.Contains("$txtUserName", main);
            // The fixture set the list page as the startup page.
            string start = visitor.Get("_app_page.aspx");
            Assert.Equal("/Pages/" + m_Site.ListPage.PageName + ".aspx", visitor.Address);
            // The column headers are the language strings the page generator added.
            Assert.Matches(">Item</a></th><th [^>]*><a [^>]*>Quantity</a></th>", start);
        }

        [Fact]
        public void UserLogsInWithASeededAccountAndOutAgainAndAWrongPasswordIsRefused()
        {
            Browser ann = new Browser();
            // A page with the logout link means the login succeeded.
            Assert.DoesNotContain("UserLogout.aspx", ann.Login("ann", "wrong"));
            // The form the database keeps the password in is no password.
            Assert.DoesNotContain("UserLogout.aspx", ann.Login("ann", Encrypt.EncryptString("secret")));
            Assert.Contains("UserLogout.aspx", ann.Login("ann", "secret"));
            // Logging out ends the session, so Main.aspx shows the login form again.
            ann.Get("UserLogout.aspx");
            Assert.DoesNotContain("UserLogout.aspx", ann.Get("Main.aspx"));
        }

        [Fact]
        public void PageOfARoleSendsOtherUsersToTheAccessDenyPage()
        {
            Browser visitor = new Browser();
            // Main.aspx is opened first so the visitor has a session before asking for the page.
            visitor.Get("Main.aspx");
            // The insert page carries an Access permission for the Editors role only, and this
            // visitor is not logged in.
            visitor.Get(m_Site.InsertPage.UMID + ".umid");
            Assert.Equal("/AccessDenyPage.aspx", visitor.Address);
            Browser ann = new Browser();
            ann.Login("ann", "secret");
            // Ann is in Editors, so the same address reaches the generated page.
            ann.Get(m_Site.InsertPage.UMID + ".umid");
            Assert.Equal("/Pages/" + m_Site.InsertPage.PageName + ".aspx", ann.Address);
            // Ann's visit lets no one else ask for a generated page directly, not even one open
            // to all.
            Browser stranger = new Browser();
            stranger.Get("Pages/" + m_Site.ListPage.PageName + ".aspx");
            Assert.Equal("/AccessDenyPage.aspx", stranger.Address);
        }

        [Fact]
        public void UserInsertsTwoRowsThroughTheProcessAndSeesThemInTheGrid()
        {
            Browser ann = new Browser();
            ann.Login("ann", "secret");
            // The first answer is not checked; the second must be the list page that the Save
            // transition ends on.
            EnterOrder(ann, "Apples", "12");
            string grid = EnterOrder(ann, "Pears", "3");
            Assert.Equal("/Pages/" + m_Site.ListPage.PageName + ".aspx", ann.Address);
            // Joining the cells makes each item sit next to its quantity, as in "Apples|12". The
            // check uses Contains because rows from other tests are in the same table.
            string cells = string.Join("|", Cells(grid));
            Assert.Contains("Apples|12", cells);
            Assert.Contains("Pears|3", cells);
        }

        // The postback target and argument of the action link in the row of the item: the row's
        // actions come in its first cell.
        static string[] RowAction(string grid, string action, string item)
        {
            // Finds a postback link whose argument is the action name followed by "$" and a row
            // number, and whose text is the action. It then looks for the item's cell later in the
            // same row, since the match may not run past a "<tr". The action and the item go into
            // the pattern as they are, so they are read as regex text.
            Match link = Regex.Match(grid, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(" + action + "\\$\\d+)&#39;\\);\"[^>]*>" + action + " </a>(?:(?!<tr).)*?<td[^>]*>" + item + "</td>", RegexOptions.Singleline);
            // On a miss, the whole grid is the failure message.
            Assert.True(link.Success, grid);
            return new[] { link.Groups[1].Value, link.Groups[2].Value };
        }

        [Fact]
        public void RowActionOfTheGridDeletesItsRowThroughTheProcess()
        {
            Browser ann = new Browser();
            ann.Login("ann", "secret");
            string grid = EnterOrder(ann, "Plums", "7");
            string[] remove = RowAction(grid, "Remove", "Plums");
            // Posting the link runs the Remove transition, whose Delete Row action removes the
            // row, and the list comes back.
            string after = ann.PostBack(ann.Address.TrimStart('/'), grid, remove[0], remove[1], new Dictionary<string, string>());
            Assert.DoesNotContain("Plums", Cells(after));
        }

        // The orders the grid shows, one "item|quantity" a row.
        static string[] Rows(string grid)
        {
            // Drops empty cells and pairs the rest in order. For example, "", Figs, 1, Dates, 1
            // becomes Figs|1 and Dates|1. An odd last cell is dropped by the integer division.
            string[] cells = Cells(grid).Where(c => c != "").ToArray();
            return Enumerable.Range(0, cells.Length / 2).Select(i => cells[2 * i] + "|" + cells[2 * i + 1]).ToArray();
        }

        [Fact]
        public void GridSortsByAColumnBothWaysShowsItsRowsPageByPageAndFiltersThem()
        {
            Browser ann = new Browser();
            ann.Login("ann", "secret");
            foreach (string item in new[] { "Cherries", "Figs", "Dates" })
                EnterOrder(ann, item, "1");
            string grid = ann.Get(m_Site.PagedPage.UMID + ".umid");
            string page = ann.Address.TrimStart('/');
            Assert.Equal(2, Rows(grid).Length);
            // The sort link's target is the grid's control name, which is reused for the page and
            // sort postbacks.
            string sort = Regex.Match(grid, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;Sort\\$Item&#39;\\)").Groups[1].Value;
            string ascending = ann.PostBack(page, grid, sort, "Sort$Item", new Dictionary<string, string>());
            string[] first = Rows(ascending);
            // The rows must already be in ordinal order of their "item|quantity" text.
            Assert.Equal(first.OrderBy(r => r, System.StringComparer.Ordinal), first);
            string next = ann.PostBack(page, ascending, sort, "Page$2", new Dictionary<string, string>());
            // The first row of page 2 is not before the last row of page 1, so the sort holds
            // across pages.
            Assert.True(string.CompareOrdinal(first.Last(), Rows(next).First()) <= 0);
            // Sorting the same column a second time reverses the order.
            string descending = ann.PostBack(page, next, sort, "Sort$Item", new Dictionary<string, string>());
            string[] last = Rows(descending);
            Assert.Equal(last.OrderByDescending(r => r, System.StringComparer.Ordinal), last);

            // The filter's first condition, on a column of the grid, keeps the rows that match.
            string apply = Regex.Match(grid, "'([^']*Filter\\$ctl01)','APPLY_FILTER'").Groups[1].Value;
            // Cuts the "01" off the apply target, leaving a prefix ending in "$ctl". For example,
            // "X$Filter$ctl01" gives "X$Filter$ctl". Appending "05" names the condition's column
            // choice and "07" its value.
            string condition = apply.Substring(0, apply.Length - 2);
            // Each grid column is offered once, Item first and then Quantity.
            Assert.Equal(new[] { "Item", "Quantity" }, Regex.Matches(grid, "<option value=\"(Item|Quantity)\">").Cast<Match>().Select(m => m.Groups[1].Value));
            string filtered = ann.PostBack(page, descending, apply, "APPLY_FILTER", new Dictionary<string, string> { { condition + "05", "Item" }, { condition + "07", "Figs" } });
            // Only this test enters Figs, so exactly one row is left.
            Assert.Equal(new[] { "Figs|1" }, Rows(filtered));
        }

        // Opens the upload of the control (its New button), then loads the file with its Load
        // button; the page shows the stored file's preview.
        static string Upload(Browser user, string page, string html, string control, string fileName, byte[] content)
        {
            // The control name contains "$", so it is escaped before it goes into the pattern.
            string newFile = Regex.Match(html, "__doPostBack\\('(" + Regex.Escape(control) + "\\$[^']*)','NewFile'\\)").Groups[1].Value;
            // The New postback is what makes the page show the file input and the Load link.
            html = user.PostBack(page, html, newFile, "NewFile", new Dictionary<string, string>());
            string field = Regex.Match(html, "<input type=\"file\" name=\"(" + Regex.Escape(control) + "\\$[^\"]*)\"").Groups[1].Value;
            string load = Regex.Match(html, "__doPostBack\\('(" + Regex.Escape(control) + "\\$[^']*)','LoadFile'\\)").Groups[1].Value;
            // Sends the page's hidden fields as multipart parts along with the file, as a click on
            // Load.
            return user.PostFile(page, html, load, "LoadFile", field, fileName, content);
        }

        [Fact]
        public void FileAndImageAreUploadedDownloadedAndTheImageScaledToAThumbnail()
        {
            Browser visitor = new Browser();
            // The upload page has no permission items, so an anonymous visitor with a session may
            // use it.
            visitor.Get("Main.aspx");
            IPortalPage page = m_Site.UploadPage;
            string html = visitor.Get(page.UMID + ".umid");
            string path = visitor.Address.TrimStart('/');
            byte[] receipt = Encoding.UTF8.GetBytes("receipt 42");
            html = Upload(visitor, path, html, page.PageName + "$" + page.PortalControls.OfType<CFileUpload>().Single().ModelName, "receipt.txt", receipt);
            // The returned page links the stored file by its id.
            string file = Regex.Match(html, "FileLocator.flx\\?FileID=(\\w+)").Groups[1].Value;
            Assert.Equal(receipt, visitor.GetBytes("Pages/FileLocator.flx?FileID=" + file));

            MemoryStream png = new MemoryStream();
            using (Bitmap picture = new Bitmap(64, 48))
                picture.Save(png, ImageFormat.Png);
            html = Upload(visitor, path, html, page.PageName + "$" + page.PortalControls.OfType<CImageUpload>().Single().ModelName, "picture.png", png.ToArray());
            string image = Regex.Match(html, "ImageFileLocator.iflx\\?FileID=(\\w+)").Groups[1].Value;
            using (Image full = Image.FromStream(new MemoryStream(visitor.GetBytes("Pages/ImageFileLocator.iflx?FileID=" + image))))
                Assert.Equal(new Size(64, 48), full.Size);
            // A thumbnail of a width only keeps the picture's proportions.
            using (Image thumbnail = Image.FromStream(new MemoryStream(visitor.GetBytes("Pages/ImageThumbnailFile.itfx?FileID=" + image + "&w=32"))))
                Assert.Equal(new Size(32, 24), thumbnail.Size);
        }

        [Fact]
        public void RowOpenedOnTheSelectPageShowsItsValuesAndALookedUpTextAndIsUpdatedThroughTheProcess()
        {
            // Size 5 is "Five" in the site's sizes, which the select page looks up.
            PortalSite.Execute(m_Site.Database, "INSERT INTO Sizes (RowID, Code, Label) VALUES (@p0, @p1, @p2)", 1, 5, "Five");
            Browser ann = new Browser();
            ann.Login("ann", "secret");
            // Quantity 5 matches the Code 5 of the Sizes row inserted above.
            string grid = EnterOrder(ann, "Kiwis", "5");
            string[] change = RowAction(grid, "Change", "Kiwis");
            // The Change transition has no action; it only opens the row on the edit page.
            string html = ann.PostBack(ann.Address.TrimStart('/'), grid, change[0], change[1], new Dictionary<string, string>());
            IPortalPage page = m_Site.EditPage;
            Assert.Equal("/Pages/" + page.PageName + ".aspx", ann.Address);
            // Maps each bound field's form name to its data column.
            Dictionary<string, string> fields = page.PortalControls.OfType<CBindEditFiled>().ToDictionary(e => page.PageName + "$" + e.ModelName + "$ctl00", e => e.DataColumn);
            Dictionary<string, string> inputs = Browser.Inputs(html);
            // Values are trimmed before they are compared, and they are expected in the order of
            // the page's bound fields.
            Assert.Equal(new[] { "Kiwis", "5" }, fields.Keys.Select(k => inputs[k].Trim()));
            // The Size control shows the Label of the Sizes row whose Code equals the order's
            // Quantity.
            Assert.Equal("Five", inputs[page.PageName + "$Size$ctl00"]);
            CButton update = page.PortalControls.OfType<CButton>().Single();
            string after = ann.PostBack(ann.Address.TrimStart('/'), html, page.PageName + "$" + update.ModelName, update.Transition,
                fields.ToDictionary(f => f.Key, f => f.Value == "Item" ? "Kiwis" : "9"));
            Assert.Contains("Kiwis|9", string.Join("|", Cells(after)));
            Assert.DoesNotContain("Kiwis|5", string.Join("|", Cells(after)));
        }

        [Fact]
        public void BillingArchivesTheItemMarksTheInvoiceNewAndWritesEachItsWordReport()
        {
            Browser ann = new Browser();
            ann.Login("ann", "secret");
            foreach (string[] invoice in new[] { new[] { "Pen", "3" }, new[] { "Cup", "5" } })
            {
                EnterOrder(ann, invoice[0], invoice[1], m_Site.InvoicePage);
                // The archiving action copies the invoice's Item into the Archive row's Note. Each
                // item is billed once, so the count is 1.
                Assert.Equal(1, PortalSite.Execute(m_Site.Database, "SELECT COUNT(*) FROM Archive WHERE Note = @p0", invoice[0]));
                // The marking action writes the literal "New" into Status.
                Assert.Equal("New", PortalSite.Execute(m_Site.Database, "SELECT Status FROM Invoices WHERE Item = @p0", invoice[0]));
                // Report holds the stored file's name, and semicolons are trimmed from its ends.
                string report = (string)PortalSite.Execute(m_Site.Database, "SELECT Report FROM Invoices WHERE Item = @p0", invoice[0]);
                // The report is the template that the fixture wrote, with [Item] and [Quantity]
                // replaced by the values entered on the page.
                Assert.Equal("Order of " + invoice[0] + ", quantity " + invoice[1], File.ReadAllText(Path.Combine(m_Site.Folder, "STORAGE_FOLDER", report.Trim(';') + ".doc")));
            }
        }

        [Fact]
        public void ErrorIsShownLoggedAndReadBackThroughTheLogHandler()
        {
            Browser visitor = new Browser();
            // The error page names the missing path.
            Assert.Contains("/NoSuchPage.aspx", visitor.Get("NoSuchPage.aspx"));
            // log.err answers with the logged error text.
            Assert.Contains("The file '/NoSuchPage.aspx' does not exist", visitor.Get("log.err"));
        }
    }
}

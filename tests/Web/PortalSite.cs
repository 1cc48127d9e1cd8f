using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using PortalBuilder.Actions;
using obleRix.SetRowValuesAction;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalManager;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;
using static PortalBuilder.Tests.Pages.PageDesignerTests;

namespace PortalBuilder.Tests.Web
{
    /// <summary>
    /// A portal made in the IDE (the data group Orders, an insert page and a list page made from
    /// it, a process whose Save transition inserts the row, an account, a layout with the
    /// application, menu and login frames), put into a web application laid out and started by
    /// obleRix.ASPRuntime's site.sh, with its pages generated and its database created by the test page.
    /// </summary>
    public class PortalSite : IDisposable
    {
        public const int Port = 8097;
        internal static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "pb-site-" + Guid.NewGuid().ToString("N"));
        public IPortalPage InsertPage, ListPage, UploadPage, PagedPage, EditPage, InvoicePage;
        public string SetupAnswer;

        // The site's database, named after the application that its settings name.
        public string Database
        {
            get { return "dbWeb" + Folder.Substring(Folder.Length - 8); }
        }

        public PortalSite()
        {
            IPortalManager manager = NewPortal();
            // With the default columns, as the new data group dialog makes it.
            DataGroup orders = Group("Orders", DataGroup.CreateDefaultColumns().Cast<DGColumn>().Concat(new[] { new DGColumn("Item", "String"), new DGColumn("Quantity", "Int32") }).ToArray());
            manager.AddDataGroup(orders);
            InsertPage = Generate("IDE\\Pages\\PortalInsertPage\\NewByTemplate\\", orders);
            DataGroup documents = Group("Documents", DataGroup.CreateDefaultColumns().Cast<DGColumn>().Concat(new[] { new DGColumn("File", "FileType"), new DGColumn("Picture", "ImageType") }).ToArray());
            manager.AddDataGroup(documents);
            UploadPage = Generate("IDE\\Pages\\PortalInsertPage\\NewByTemplate\\", documents);
            ListPage = Generate("IDE\\Pages\\PortalPreviewPage\\NewByTemplate\\", orders, "PBStringGridColumn");
            EditPage = Generate("IDE\\Pages\\PortalSelectPage\\NewByTemplate\\", orders);
            // The select page also shows the order's quantity through a lookup in the sizes.
            manager.AddDataGroup(Group("Sizes", DataGroup.CreateDefaultColumns().Cast<DGColumn>().Concat(new[] { new DGColumn("Code", "Int32"), new DGColumn("Label", "String") }).ToArray()));
            CViewField size = new CViewField();
            size.UMID = Guid.NewGuid().ToString();
            size.ModelName = "Size";
            size.DataGroup = "Orders";
            size.DataColumn = "Quantity";
            size.IsBind = true;
            size.SourceDataGroup = "Sizes";
            size.SourceValueColumn = "Code";
            size.SourceTextColumn = "Label";
            EditPage.PortalControls.Add(size);
            manager.Portal.PageControlModel.PortalStartupPage = (PortalPage)ListPage;
            // A second list of the orders, two rows a page.
            PagedPage = Generate("IDE\\Pages\\PortalPreviewPage\\NewByTemplate\\", orders, "PBStringGridColumn");
            PortalGridView paged = PagedPage.PortalControls.OfType<PortalGridView>().Single();
            paged.AllowPaging = true;
            paged.PageSize = 2;
            // A dynamic filter over that grid.
            DynamicFilter filter = new DynamicFilter();
            filter.UMID = Guid.NewGuid().ToString();
            filter.ModelName = "Filter";
            filter.DataGridViewID = paged.ModelName;
            PagedPage.PortalControls.Add(filter);

            PortalProcess process = new PortalProcess();
            process.UMID = Guid.NewGuid().ToString();
            process.ProcessName = "Ordering";
            ProcessNode enter = Node("Enter", InsertPage), list = Node("List", ListPage), edit = Node("Edit", EditPage);
            foreach (ProcessNode node in new[] { enter, list, edit })
            {
                node.Process = process;
                process.Nodes.Add(node);
            }
            NodeTransition save = Transition("Save", enter, list, "Insert Row");
            Bind(InsertPage.PortalControls.OfType<CButton>().Single(), save);
            // The list's rows have the row action Remove, whose transition deletes the row, and
            // Change, which opens the row on the edit page, whose Update saves it.
            PortalGridViewRowActions grid = ListPage.PortalControls.OfType<PortalGridViewRowActions>().Single();
            grid.RowActions.Add(RowAction(Transition("Remove", list, list, "Delete Row")));
            grid.RowActions.Add(RowAction(Transition("Change", list, edit, null)));
            Bind(EditPage.PortalControls.OfType<CButton>().Single(), Transition("Update", edit, list, "Update Row"));
            // Invoices are entered on a page of their own, whose Bill transition also archives
            // the item, marks the invoice new and writes its Word report.
            DataGroup invoices = Group("Invoices", DataGroup.CreateDefaultColumns().Cast<DGColumn>().Concat(new[] { new DGColumn("Item", "String"), new DGColumn("Quantity", "Int32"), new DGColumn("Status", "String"), new DGColumn("Report", "FileType") }).ToArray());
            manager.AddDataGroup(invoices);
            manager.AddDataGroup(Group("Archive", DataGroup.CreateDefaultColumns().Cast<DGColumn>().Concat(new[] { new DGColumn("Note", "String") }).ToArray()));
            InvoicePage = Generate("IDE\\Pages\\PortalInsertPage\\NewByTemplate\\", invoices);
            ProcessNode bill = Node("Bill", InvoicePage);
            bill.Process = process;
            process.Nodes.Add(bill);
            NodeTransition billing = Transition("Bill", bill, list, "Insert Row");
            Bind(InvoicePage.PortalControls.OfType<CButton>().Single(), billing);
            InsertOtherDGConfig archiving = (InsertOtherDGConfig)AddAction(billing, "Insert row to other DataGroup").Config;
            archiving.SourceDG = "Invoices";
            archiving.DestinationDG = "Archive";
            archiving.DestinationRowsValues["Note"] = "Item";
            ActionSetRowValuesConfig marking = (ActionSetRowValuesConfig)AddAction(billing, "ActionSetRowValues").Config;
            marking.SourceDG = "Invoices";
            marking.DestinationRowsValues["Status"] = "New";
            WordReportConfig report = (WordReportConfig)AddAction(billing, "Word Report").Config;
            report.WordFilePath = "Invoice.doc";
            report.RowFile = "Report";
            foreach (CBindEditFiled field in InvoicePage.PortalControls.OfType<CBindEditFiled>().Where(f => f.DataColumn == "Item" || f.DataColumn == "Quantity"))
                report.ControlWordPairs.Add(new ControlWordPair { ControlID = field.ModelName, WordToMatch = "[" + field.DataColumn + "]" });
            Directory.CreateDirectory(Path.Combine(manager.PortalDirectory, "WordReports"));
            File.WriteAllText(Path.Combine(manager.PortalDirectory, "WordReports", "Invoice.doc"), "Order of [Item], quantity [Quantity]");
            manager.Portal.ProcessModel.ProcessCollection.Add(process);

            // Only the role Editors, which ann has, may enter orders.
            Role editors = new Role();
            editors.ID = 3;
            editors.Name = "Editors";
            editors.Active = true;
            manager.AddRole(editors);
            UserAccount ann = new UserAccount("3", "ann");
            ann.Password = "secret";
            ann.FullName = "Ann";
            ann.Active = true;
            manager.UserAdd(ann);
            RoleCollection roles = new RoleCollection();
            roles.Add(editors);
            manager.AddUserInRoles(ann, roles);
            CRequestPermissionItem entering = new CRequestPermissionItem();
            entering.PermissionID = (int)PortalPermissionsEnum.Access;
            entering.Roles.Add(editors.ID);
            ((PortalPage)InsertPage).PermissionItems.Add(entering);

            PortalLayoutFrameApplication application = new PortalLayoutFrameApplication();
            application.UMID = Guid.NewGuid().ToString();
            application.FrameSize = new System.Drawing.Size(600, 400);
            application.FramePosition = new System.Drawing.Point(200, 100);
            manager.Portal.LayoutModel.FrameCollection.Add(application);
            PortalLayoutFrameInformation information = new PortalLayoutFrameInformation();
            information.UMID = Guid.NewGuid().ToString();
            manager.Portal.LayoutModel.FrameCollection.Add(information);
            // The portal's name and the login, named as the layout designer names sub-frames.
            foreach (SubFrameInfoType type in new[] { SubFrameInfoType.PortalName, SubFrameInfoType.User })
            {
                PortalLayoutSubFrameInfo subFrame = new PortalLayoutSubFrameInfo();
                subFrame.UMID = Guid.NewGuid().ToString();
                subFrame.InfoType = type;
                subFrame.ModelName = PortalBuilder.IDEServices.oXIDEServices.Services.GetService<PortalBuilder.IDEServices.INamingService>().GetSubName(manager.Portal.LayoutModel);
                information.SubFrames.Add(subFrame);
            }
            PortalLayoutFrameMenu menu = new PortalLayoutFrameMenu();
            menu.FrameSize = new System.Drawing.Size(200, 300);
            menu.FramePosition = new System.Drawing.Point(0, 100);
            manager.Portal.LayoutModel.FrameCollection.Add(menu);
            NavigationNode ordering = new NavigationNode();
            ordering.Name = "New order";
            ordering.Page = InsertPage;
            manager.Portal.NavigationModel.RootNode.Nodes.Add(ordering);
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));

            // The portal goes into the site's Portal folder, named in its settings.
            string descriptor = Directory.GetFiles(Path.GetDirectoryName(manager.PortalDirectory.TrimEnd('/', '\\')), "*.pdsr").Single();
            Copy(Path.GetDirectoryName(descriptor), Path.Combine(Folder, "Portal"));
            string[] settings = File.ReadAllLines(Path.Combine(Root, "bin", "PortalConfig.xml"));
            File.WriteAllLines(Path.Combine(Folder, "PortalConfig.xml"), settings.Take(settings.Length - 1).Concat(new[]
            {
                "  <Setting Key=\"KEY_PortalDescriptorName\" Value=\"" + Path.GetFileName(descriptor) + "\" />",
                "  <Setting Key=\"KEY_PortalName\" Value=\"" + Path.GetFileNameWithoutExtension(descriptor) + "\" />",
                "  <Setting Key=\"KEY_ApplicationName\" Value=\"Web" + Folder.Substring(Folder.Length - 8) + "\" />",
                "  <Setting Key=\"KEY_NewPortal\" Value=\"True\" />",
                settings.Last()
            }));
            Site(Folder, "start", Port.ToString());
            SetupAnswer = Setup(Folder, new Browser(), 1);
        }

        // A transition of the start node, with the action named, if one is.
        internal static NodeTransition Transition(string name, ProcessNode start, ProcessNode end, string action)
        {
            NodeTransition transition = new NodeTransition();
            transition.UMID = Guid.NewGuid().ToString();
            transition.Name = name;
            transition.StartNode = start;
            transition.EndNode = end;
            if (action != null)
                AddAction(transition, action);
            start.TransitionCollection.Add(transition);
            return transition;
        }

        // Adds the action named to the transition.
        static IAction AddAction(NodeTransition transition, string action)
        {
            IAction added = (IAction)oXActionManager.Manager.CreateIntsance(action);
            transition.Actions.Add(added);
            return added;
        }

        // The button starts the transition.
        static void Bind(CButton button, INodeTransition transition)
        {
            button.Process = transition.StartNode.Process.ProcessName;
            button.Node = transition.StartNode.Name;
            button.Transition = transition.Name;
        }

        // A grid row action named after the transition it starts.
        static PortalGridViewRowAction RowAction(INodeTransition transition)
        {
            PortalGridViewRowAction action = new PortalGridViewRowAction();
            action.ModelName = action.Text = transition.Name;
            action.Process = transition.StartNode.Process.ProcessName;
            action.Node = transition.StartNode.Name;
            action.Transition = transition.Name;
            return action;
        }

        // Runs a statement with the values named @p0, @p1, … in a database of the SQL Server
        // stand-in that the program's settings name; gives the first value it selects.
        internal static object Execute(string database, string sql, params object[] values)
        {
            PortalConfig settings = PortalConfig.Config;
            using (SqlConnection open = new SqlConnection("Data Source=" + settings.SQLServer + ";User ID=" + settings.SQLUserName
                + ";Password=" + settings.SQLPassword + ";Initial Catalog=" + database))
            using (SqlCommand command = new SqlCommand(sql, open))
            {
                open.Open();
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }

        internal static ProcessNode Node(string name, IPortalPage page)
        {
            ProcessNode node = new ProcessNode();
            node.UMID = Guid.NewGuid().ToString();
            node.Name = name;
            node.Page = page;
            return node;
        }

        static void Copy(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        /// <summary>
        /// Puts the test handler into the site and runs it: the first start's page generation and
        /// database creation, asking up to the number of times given, a second apart (an
        /// application that restarts answers its old requests first).
        /// </summary>
        internal static string Setup(string folder, Browser visitor, int attempts)
        {
            File.Copy(Path.Combine(Root, "tests", "Web", "Setup.ashx"), Path.Combine(folder, "Setup.ashx"), true);
            string answer = null;
            for (int i = 0; i < attempts && answer != "DONE"; i++)
            {
                if (i > 0)
                    Thread.Sleep(1000);
                answer = visitor.Get("Setup.ashx");
            }
            return answer;
        }

        /// <summary>
        /// Lays out and starts, or stops, the web application in the folder (obleRix.ASPRuntime's site.sh).
        /// </summary>
        internal static void Site(string folder, params string[] arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("bash", Path.Combine(Root, "obleRix.ASPRuntime", "site.sh") + " " + arguments[0] + " " + folder + " " + string.Join(" ", arguments.Skip(1)));
            start.UseShellExecute = false;
            using (Process site = Process.Start(start))
            {
                site.WaitForExit();
                Assert.Equal(0, site.ExitCode);
            }
        }

        public void Dispose()
        {
            Site(Folder, "stop");
        }
    }

    /// <summary>
    /// A visitor of the site: keeps its cookies (the session), follows redirects, and posts a
    /// page's form back with its hidden fields.
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// The text of the page's hidden fields and inputs, by name.
        /// </summary>
        public static Dictionary<string, string> Inputs(string html)
        {
            Dictionary<string, string> inputs = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input [^>]*name=\"([^\"]*)\"[^>]*>"))
                inputs[input.Groups[1].Value] = HttpUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            return inputs;
        }

        /// <summary>
        /// Logs in through the login sub-frame of the layout page.
        /// </summary>
        public string Login(string user, string password)
        {
            string main = Get("Main.aspx");
            string prefix = Inputs(main).Keys.Single(k => k.EndsWith("$txtUserName")).Replace("txtUserName", "");
            return PostBack("Main.aspx", main, "", "", new Dictionary<string, string>
            {
                { prefix + "txtUserName", user }, { prefix + "txtPassword", password }, { prefix + "btnLogin", "Login" }
            });
        }

        readonly CookieContainer m_Cookies = new CookieContainer();
        readonly int m_Port;
        public string Address;

        public Browser(int port = PortalSite.Port)
        {
            m_Port = port;
        }

        public string Get(string path)
        {
            return Encoding.UTF8.GetString(GetBytes(path));
        }

        public byte[] GetBytes(string path)
        {
            return Send(path, null, null);
        }

        /// <summary>
        /// Posts the page's form back as a click on a control (its name goes in __EVENTTARGET
        /// when it posts through script) with the fields given.
        /// </summary>
        public string PostBack(string page, string html, string eventTarget, string eventArgument, IDictionary<string, string> fields)
        {
            NameValueCollection form = Form(html, eventTarget, eventArgument, fields);
            string body = string.Join("&", form.AllKeys.Select(k => HttpUtility.UrlEncode(k) + "=" + HttpUtility.UrlEncode(form[k])));
            return Encoding.UTF8.GetString(Send(page, Encoding.UTF8.GetBytes(body), "application/x-www-form-urlencoded"));
        }

        /// <summary>
        /// Posts the page's form back, as PostBack does, with a file in the file field named.
        /// </summary>
        public string PostFile(string page, string html, string eventTarget, string eventArgument, string fileField, string fileName, byte[] content)
        {
            NameValueCollection form = Form(html, eventTarget, eventArgument, new Dictionary<string, string>());
            string boundary = Guid.NewGuid().ToString("N");
            MemoryStream body = new MemoryStream();
            Action<string> write = text => { byte[] bytes = Encoding.UTF8.GetBytes(text); body.Write(bytes, 0, bytes.Length); };
            foreach (string key in form.AllKeys)
                write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + form[key] + "\r\n");
            write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            body.Write(content, 0, content.Length);
            write("\r\n--" + boundary + "--\r\n");
            return Encoding.UTF8.GetString(Send(page, body.ToArray(), "multipart/form-data; boundary=" + boundary));
        }

        static NameValueCollection Form(string html, string eventTarget, string eventArgument, IDictionary<string, string> fields)
        {
            NameValueCollection form = new NameValueCollection();
            foreach (Match hidden in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[hidden.Groups[1].Value] = HttpUtility.HtmlDecode(hidden.Groups[2].Value);
            form["__EVENTTARGET"] = eventTarget;
            form["__EVENTARGUMENT"] = eventArgument;
            foreach (KeyValuePair<string, string> field in fields)
                form[field.Key] = field.Value;
            return form;
        }

        byte[] Send(string path, byte[] body, string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + m_Port + "/" + path);
            request.CookieContainer = m_Cookies;
            request.UserAgent = "Mozilla/5.0 (X11; Linux x86_64)";
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    return Read(response);
            }
            catch (WebException error) when (error.Response != null)
            {
                return Read((HttpWebResponse)error.Response);
            }
        }

        byte[] Read(HttpWebResponse response)
        {
            Address = response.ResponseUri.AbsolutePath;
            MemoryStream content = new MemoryStream();
            response.GetResponseStream().CopyTo(content);
            return content.ToArray();
        }
    }
}

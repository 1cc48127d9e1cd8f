/*
 * Application class for the portal. Each instance loads the portal model, and after request state
 * is acquired it allows paths containing /pages/ only when a session flag is set. CompilePages
 * writes one .aspx file per portal page into ~/Pages/, plus Main.aspx from the layout model, each
 * through the compiler the factory builds for the model's type. CreateDatabase creates the
 * database for the data model, then seeds roles, accounts, role memberships, persons and
 * organization data. GetRoles, UserRoles and GetUserAccounts read that seed data from the tblRole,
 * tblUserRole and tblUserAccount data groups.
 */
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.SessionState;
using PortalBuilder.Model;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;

using oXPortalCrypt = PortalBuilder.Model.Encrypt;

namespace PortalBuilder.ASP
{
    public class Global : System.Web.HttpApplication
    {
        public Global()
        {
            // ASP.NET creates several HttpApplication instances and each runs this constructor;
            // PortalApplication.Load loads once per process, under its lock, and again after a
            // setup that threw, as GlobalEx does.
            PortalApplication.Load();
        }

        private void Application_PostAcquireRequestState(object sender, EventArgs e)
        {
            // Requests under /pages/ go through only when the visitor's INTERNAL_PAGE session flag
            // is true. A missing flag counts as false and the request is redirected.
            if (Context.Request.Path.ToLower().Contains("/pages/"))
            {
                // The stored flag is unboxed as bool, so a value of any other type throws
                // InvalidCastException.
                bool isInternalPage
                    = Context.Session != null && Context.Session["INTERNAL_PAGE"] != null ?
                    (bool)Context.Session["INTERNAL_PAGE"] : false;

                if (isInternalPage)
                    return;

                // Passing true ends the response, so no later pipeline step runs for this request.
                Context.Response.Redirect("~/AccessDenyPage.aspx", true);
            }
        }

        private void Application_Start(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
            finally
            { 
            }
        }

        private void Application_End(object sender, EventArgs e)
        {

        }

        private void Application_Error(object sender, EventArgs e)
        {

        }

        private void Session_Start(object sender, EventArgs e)
        {
            
        }

        private void Session_End(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Removes the old output first and then writes it again. A failed delete is ignored, so
        /// existing files can remain; the StreamWriters, opened with append set to false, overwrite
        /// files that have the same name.
        /// </summary>
        private void CompilePages()
        {
            PortalBuilder.Model.CPortal portal
                = Proxy.oXPortalProxyA.Proxy.PortalDescriptor.Portal;

            try
            {
                string pagesFolder = HttpContext.Current.Server.MapPath("~/Pages/");

                string mainFile = HttpContext.Current.Server.MapPath("~/Main.aspx");

                if (System.IO.Directory.Exists(pagesFolder))
                {

                    try
                    {
                        System.IO.Directory.Delete(pagesFolder, true);
                    }
                    catch (Exception ex)
                    {
                        // maybe folder in use, aspx files i suppose that won work
                    }
                }
                if (System.IO.File.Exists(mainFile))
                {

                    try
                    {
                        System.IO.File.Delete(mainFile);
                    }
                    catch (Exception ex)
                    {
                        // file in use
                    }
                }

                // Recreates the folder removed by the earlier delete. If the delete failed, the
                // existing folder is reused.
                if (!System.IO.Directory.Exists(pagesFolder))
                    System.IO.Directory.CreateDirectory(pagesFolder);

                foreach (PortalBuilder.Model.PortalPage page in portal.PageControlModel.Pages)
                {
                    // The path is pagesFolder followed directly by the page name. For example, a
                    // page named Orders writes Orders.aspx. Two pages with the same name write the
                    // same file, and the later one wins.
                    string path = pagesFolder + page.PageName + ".aspx";

                    System.IO.TextWriter textWriter = new System.IO.StreamWriter(path, false);

                    ASPXWriter writer = new ASPXWriter(textWriter);

                    writer.OutputFileName = path;

                    try
                    {
                        // The compiler is chosen from the page's Type string through the factory
                        // of ASPXModelCompailerBuider builders, such as the ones that report
                        // CViewFile or CFileUpload.
                        ASPXModelCompailer compiler = PortalBuilder.Base.Factory.oXFactory<ASPXModelCompailer, ASPXModelCompailerBuider>.Factory.Create(page.Type);

                        compiler.Compaile(writer, page);

                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // Flushing and closing in finally releases the file even when compilation
                        // throws, which can leave a partly written page.
                        textWriter.Flush();

                        textWriter.Close();
                    }
                }

                // Main.aspx is built from the portal's layout model rather than from a page, using
                // the layout's own Type to pick its compiler.
                string main = HttpContext.Current.Request.PhysicalApplicationPath + "\\Main.aspx";

                System.IO.TextWriter ltw = new System.IO.StreamWriter(main, false);

                ASPXWriter lsw = new ASPXWriter(ltw);

                lsw.OutputFileName = main;



                try
                {
                    ASPXModelCompailer lc
                        = PortalBuilder.Base.Factory.oXFactory<ASPXModelCompailer, ASPXModelCompailerBuider>.Factory.Create(portal.LayoutModel.Type);

                    lc.Compaile(lsw, portal.LayoutModel);

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ltw.Flush();

                    ltw.Close();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

            }
        }

        /// <summary>
        /// The steps run in order, and an exception stops all later ones. The database must exist
        /// before the second manager is initialised against the config, and roles are written
        /// before accounts are added to them.
        /// </summary>
        private void CreateDatabase()
        {
            try
            {
                string providerName = PortalBuilder.PortalConfig.Config.DBProvider;

                IDBProviderManager dbManager = oXDBProviderManagerFactory.Factory.Create(providerName);

                // The data model name becomes "db" plus the configured application name, so an
                // application named Portal gives dbPortal. The change is made on the shared portal
                // model itself.
                Proxy.oXPortalProxyA.Proxy.Portal.DataModel.Name = "db" + PortalConfig.Config.ApplicationName;

                IDBDataModelProvider dbdmProvider = (IDBDataModelProvider)dbManager.GetProvider(typeof(IDBDataModelProvider));

                DBProviderReturn<bool> bretVal = dbdmProvider.Create(Proxy.oXPortalProxyA.Proxy.Portal.DataModel);

                if (!bretVal.Sucess)
                    throw bretVal.Exception;

                // The first manager, never initialised, is used only for the create. A new one is
                // initialised with PortalConfig before the seeding providers are taken from it.
                dbManager = oXDBProviderManagerFactory.Factory.Create(providerName);

                dbManager.InitializeProvider(PortalBuilder.PortalConfig.Config);

                dbdmProvider = (IDBDataModelProvider)dbManager.GetProvider(typeof(IDBDataModelProvider));

                IDBArhivskiBroj broj = (IDBArhivskiBroj)dbManager.GetProvider(typeof(IDBArhivskiBroj));

                broj.SetArhivskiBroj(10000);

                IDBRoleProvider dbRoleProvider = (IDBRoleProvider)dbManager.GetProvider(typeof(IDBRoleProvider));

                // Roles are created or updated by name, so running this again updates existing
                // roles instead of adding new ones.
                foreach (IRole role in GetRoles())
                {
                    if (dbRoleProvider.RoleExists(role.Name).Object)
                        dbRoleProvider.UpdateRole(role);
                    else
                        dbRoleProvider.CreateRole(role);
                }

                IDBAccountProvider actProvider = (IDBAccountProvider)dbManager.GetProvider(typeof(IDBAccountProvider));

                // Accounts are looked up by Name and created or updated. Each account is then
                // added to the roles that UserRoles finds for its UserID, which calls GetRoles
                // again, once per account.
                foreach (IUserAccount account in GetUserAccounts())
                {
                    if (actProvider.GetUserAccount(account.Name).Object == null)
                        actProvider.CreateAccount(account);
                    else
                        actProvider.UpdateAccount(account);

                    // Add User to roles

                    dbRoleProvider.AddUserToRoles(UserRoles(account), account);
                }

                IDBPersonProvider personProvider = (IDBPersonProvider)dbManager.GetProvider(typeof(IDBPersonProvider));

                // Persons are matched on UserAccountID to choose between update and create.
                foreach (IPerson person in Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.Persons)
                {
                    if (personProvider.PersonExsist(person.UserAccountID).Object)
                        personProvider.UpdatePerson(person);
                    else
                        personProvider.CreatePerson(person);
                }

                // Organization data is written only when the model has an organization. Its units
                // are attached before the memberships below refer to them.
                if (Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.Organization != null)
                {
                    IDBOrganizationProvider org = (IDBOrganizationProvider)dbManager.GetProvider(typeof(IDBOrganizationProvider));

                    IDBOrganizationUnitProvider ouORG = (IDBOrganizationUnitProvider)dbManager.GetProvider(typeof(IDBOrganizationUnitProvider));

                    org.Create(Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.Organization);

                    org.AddUnitsToOrganization(Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.OrganizationUnits,
                        Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.Organization);

                    IPersonCollection pc = Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.Persons;
                    IOrganizationUnitCollection coc = Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.OrganizationUnits;


                    // For each unit, each listed person ID is resolved from the persons collection
                    // and added only when not already a member, so repeated runs do not add the
                    // same membership twice.
                    foreach (IOrganizationUnit u in coc)
                    {
                        foreach (int id in u.PersonIds)
                        {
                            IPerson p = pc.GetPersonById(id);


                            bool inOU = ouORG.IsPersonInOrganizationUnit(p, u).Object;

                            if (!inOU)
                                ouORG.AddPersonInOrganizationUnit(p, u);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds Role objects from the Name, Description, Enabled and ID columns of the tblRole
        /// data group. If the data group cannot be read, the collection comes back empty.
        /// </summary>
        public IRoleCollection GetRoles()
        {
            IRoleCollection IRolleCollection = new RoleCollection();

            IPortalModelManagerService pmms
                = (IPortalModelManagerService)
                    Proxy.oXPortalProxyA.Proxy.PortalServices.GetService(
                    typeof(IPortalModelManagerService));

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> sret = pmms.GetDataGroup("tblRole");

            if (sret.Sucess)
            {
                dg = sret.Object;

                foreach (IDGRow dgRow in dg.Rows)
                {

                    IDGRowItem itemName = dgRow.Item("Name");
                    IDGRowItem itemDescription = dgRow.Item("Description");
                    IDGRowItem itemEnabled = dgRow.Item("Enabled");
                    IDGRowItem itemID = dgRow.Item("ID");

                    IRole newRole = new Role();

                    newRole.Active = Convert.ToBoolean(itemEnabled.Value);

                    newRole.Description = itemDescription.Value.ToString();

                    // The ID column value is unboxed straight to int, so a value stored as another
                    // numeric type throws InvalidCastException.
                    newRole.ID = (int)itemID.Value;

                    newRole.Name = itemName.Value.ToString();

                    IRolleCollection.Add(newRole);
                }
            }

            return IRolleCollection;
        }

        /// <summary>
        /// Matches tblUserRole rows to the account by comparing UserID as strings, then adds each
        /// role from GetRoles whose ID string equals the row's RoleID. For example, a row with
        /// UserID 7 and RoleID 3 adds the role with ID 3 for the account whose UserID is "7".
        /// Returns an empty collection if tblUserRole cannot be read.
        /// </summary>
        public IRoleCollection UserRoles(IUserAccount userAccount)
        {
            IRoleCollection IRolleCollection = new RoleCollection();

            IRoleCollection roleCollection = GetRoles();

            IPortalModelManagerService pmms
                = (IPortalModelManagerService)
                    Proxy.oXPortalProxyA.Proxy.PortalServices.GetService(
                    typeof(IPortalModelManagerService));

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> sret = pmms.GetDataGroup("tblUserRole");

            if (sret.Sucess)
            {
                dg = sret.Object;

                foreach (IDGRow dgRow in dg.Rows)
                {

                    IDGRowItem itemUserID = dgRow.Item("UserID");

                    IDGRowItem itemRoleID = dgRow.Item("RoleID");

                    // If this is user role
                    if (itemUserID.Value.ToString() == userAccount.UserID)
                    {
                        // Find Role

                        foreach (IRole role in roleCollection)
                        {
                            string roleID = itemRoleID.Value.ToString();

                            if (role.ID.ToString() == roleID)
                                IRolleCollection.Add(role);
                        }
                    }
                }
            }

            return IRolleCollection;
        }

        /// <summary>
        /// Builds accounts from tblUserAccount. Enabled is read through its string form, so it must
        /// be text that Convert.ToBoolean accepts, such as True. Returns an empty collection if the
        /// data group cannot be read.
        /// </summary>
        public IUserAccountCollection GetUserAccounts()
        {
            IUserAccountCollection IUserAccountCollection = new UserAccountCollection();

            IPortalModelManagerService pmms
                = (IPortalModelManagerService)
                    Proxy.oXPortalProxyA.Proxy.PortalServices.GetService(
                    typeof(IPortalModelManagerService));

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> sret = pmms.GetDataGroup("tblUserAccount");

            if (sret.Sucess)
            {
                dg = sret.Object;

                foreach (IDGRow dgRow in dg.Rows)
                {

                    IDGRowItem itemName = dgRow.Item("Name");
                    IDGRowItem itemDescription = dgRow.Item("Description");
                    IDGRowItem itemEnabled = dgRow.Item("Enabled");
                    IDGRowItem itemPasswrod = dgRow.Item("Password");
                    IDGRowItem itemUserID = dgRow.Item("UserID");

                    IDGRowItem itemFullName = dgRow.Item("FullName");

                    IDGRowItem itemEmail = dgRow.Item("email");

                    IUserAccount newAccount = new UserAccount();

                    newAccount.UserID = itemUserID.Value.ToString();

                    newAccount.Name = itemName.Value.ToString();

                    newAccount.Description = itemDescription.Value.ToString();

                    newAccount.Active = Convert.ToBoolean(itemEnabled.Value.ToString());

                    // The Password column value goes through oXPortalCrypt.EncryptString before it
                    // is set, so CreateAccount and UpdateAccount receive the encrypted form.
                    newAccount.Password = oXPortalCrypt.EncryptString(itemPasswrod.Value.ToString());

                    newAccount.FullName = itemFullName.Value.ToString();

                    newAccount.Email = itemEmail.Value.ToString();

                    IUserAccountCollection.Add(newAccount);
                }
            }

            return IUserAccountCollection;
        }
    }
}

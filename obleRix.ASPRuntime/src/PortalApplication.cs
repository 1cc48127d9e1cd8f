/*
 * Runs the portal's lifetime inside the web application. Load reads and builds the add-ins and
 * initializes portal services; Start, only when a license and a portal descriptor exist, compiles
 * the portal model into .aspx files and seeds the database the first time a new portal starts; End
 * unloads services and clears both flags so the sequence can run again. Load and Start share one
 * lock and check their flags both outside and inside it, so concurrent application instances run
 * each body once per success. CompilePages writes the pages and Main.aspx, and CreateDatabase
 * creates the data model, then inserts or updates roles, accounts, persons and the organization
 * tree.
 */
using Factory = PortalBuilder.Base.Factory;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PortalBuilder.PortalServices;
using static PortalBuilder.PortalConfig;
using PortalBuilder.Model;
using PortalBuilder.Base;
using System.IO;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    internal class PortalApplication
    {
        /// <summary>
        /// Set only at the end of a successful Start; an early return for a missing license or
        /// descriptor leaves it false, so the next call checks again.
        /// </summary>
        private static bool m_IsStarted = false;
        /// <summary>
        /// Shared by Load and Start, so neither body can run while the other holds the lock.
        /// </summary>
        private static object lockObj = new object();
        

        /// <summary>
        /// True when the descriptor file named in Config exists under ~/Portal/; it goes through
        /// HttpContext.Current, so it throws when called outside a request.
        /// </summary>
        public static bool HasPortal
        {
            get
            {
                string fileName = HttpContext.Current.Server.MapPath("~/Portal/");
                fileName+=Config.PortalDescriptorName;
                if (!System.IO.File.Exists(fileName))
                    return false;
                return true;
            }
        }

        public static bool HasLicense
        {
            get
            {
                return LicenseModule.HasLicense;
            }
        }
        private static bool m_IsLoaded = false;
        /// <summary>
        /// The flag is tested before taking the lock so that a loaded application skips locking,
        /// and again inside it because another thread may have finished loading while this one
        /// waited.
        /// </summary>
        public static void Load()
        {
            if (!m_IsLoaded)
                lock (lockObj)
                {
                    if (m_IsLoaded) return;
                    PortalAddingManager.Manager.AddinExtension = "paddin";
                    // Appends "Bin\" to the current path unless an earlier Load already added it.
                    if (PortalAddingManager.Manager.AddinPath == null
                        || !PortalAddingManager.Manager.AddinPath.EndsWith("Bin\\", StringComparison.OrdinalIgnoreCase))
                        PortalAddingManager.Manager.AddinPath += "Bin\\";
                    // By this point a null AddinPath has become just Bin\, since concatenating
                    // null adds nothing. Add-ins are read before they are built, and an exception
                    // from either step or from service initialization leaves m_IsLoaded false, so
                    // the next Load repeats every step.
                    PortalAddingManager.Manager.ReadAddins();
                    PortalAddingManager.Manager.BuildAddins();
                    oXPortalServices.Initilaize();

                    m_IsLoaded = true;
                }
        }


        /// <summary>
        /// Uses the same double-checked locking as Load; Start does not call Load itself, and
        /// GlobalEx calls Load before it each time.
        /// </summary>
        public static void Start()
        {
            if (!m_IsStarted)
                lock (lockObj)
                {
                    if (m_IsStarted) return;
                  
                         // Both checks return without setting m_IsStarted, so an unlicensed site
                         // or one without a descriptor is checked again on every later call.
                         if (!LicenseModule.HasLicense) return;
                       if (!HasPortal ) return;
                    try
                    {
                        // Pages are compiled before the database is created, and NewPortal is
                        // cleared and saved only after both finish, so an exception from either
                        // makes the next Start redo the whole setup, including deleting and
                        // regenerating every page.
                        if (Config.NewPortal)
                        {
                            CompilePages();
                            CreateDatabase();

                            Config.NewPortal = false;
                            Config.Save();
                        }



                        m_IsStarted = true;
                    }
                    catch (Exception exp)
                    {
                        throw exp;
                    }
                    finally
                    {
                    }
                }
        }

        public static void SessionStart()
        {
            if (PortalApplication.HasLicense && HasPortal)
            {
                string portalName = oXPortalProxy.Proxy.PortalDescriptor.Name;

            }
        }

        public static void SessionEnd()
        {
        }
        /// <summary>
        /// Unloads services first, then clears both flags so that the next Load and Start redo all
        /// their steps.
        /// </summary>
        public static void End()
        {
            oXPortalServices.Services.UnloadServices();
            m_IsLoaded = false;

            m_IsStarted = false;
        }

        /// <summary>
        /// Removes ~/Pages/ and Main.aspx, recreates the folder, writes each page through the
        /// compiler the factory returns for the page model's Type, then writes Main.aspx from the
        /// layout model. The first compile failure stops the method and propagates, so later pages
        /// are not written.
        /// </summary>
        private static void CompilePages()
        {
            PortalBuilder.PortalRuntime.IPortalProxy proxy = PortalBuilder.Proxy.oXPortalProxyA.Proxy;
            CPortal p = PortalBuilder.Proxy.oXPortalProxyA.Proxy.PortalDescriptor.Portal;
            try
            {
                string pagesPath = HttpContext.Current.Server.MapPath("~/Pages/")  ;
                string mainPath = HttpContext.Current.Server.MapPath("~/Main.aspx");

                if (Directory.Exists(pagesPath))
                { 
                    try
                    {
                        // A failed delete is swallowed; the folder then stays, and pages with the
                        // same names are overwritten below because each StreamWriter opens with
                        // append set to false.
                        Directory.Delete(pagesPath, true);
                    }
                    catch(Exception exp)
                    {
                        Exception e = exp;
                    }
                }

                if (File.Exists(mainPath))
                {
                    try
                    {
                        File.Delete(mainPath);
                    }
                    catch (Exception exp)
                    {
                        Exception e = exp;
                    }
                }

                // Runs only when the delete succeeded or the folder never existed.
                if (!Directory.Exists(pagesPath)) Directory.CreateDirectory(pagesPath);

                foreach (PortalPage pageModel in p.PageControlModel.Pages)
                {
                    // The file name is pagesPath with PageName and .aspx appended directly, so a
                    // page model named Home gives a path ending in Home.aspx.
                    string pageFileNmae = pagesPath + pageModel.PageName+".aspx";
                    TextWriter htmlWiter = new StreamWriter(pageFileNmae, false);
                    ASPXWriter writer = new ASPXWriter(htmlWiter);
                    writer.OutputFileName = pageFileNmae;
                    try
                    {


                        ASPXModelCompailer aspCompailer = Factory.oXFactory<ASPXModelCompailer, ASPXModelCompailerBuider>.Factory.Create(pageModel.Type);
                        aspCompailer.Compaile(writer, pageModel);
                    }
                    catch (Exception exp)
                    {
                        throw exp;
                    }
                    finally
                    {

                        // The finally block flushes and closes the file even when compilation
                        // throws, so the file handle is released before the exception moves on.
                        htmlWiter.Flush();

                        htmlWiter.Close();
                    }

                }
                // Main.aspx is written at the physical application root after all pages, by the
                // compiler the factory returns for the layout model's Type.
                string mainFileNmae = HttpContext.Current.Request.PhysicalApplicationPath   + "\\Main.aspx";



                TextWriter mainHtmlWiter = new StreamWriter(mainFileNmae, false);
                ASPXWriter mainWriter = new ASPXWriter(mainHtmlWiter);
                mainWriter.OutputFileName=mainFileNmae;
                try
                {

                    ASPXModelCompailer mainAspCompailer = Factory.oXFactory<ASPXModelCompailer, ASPXModelCompailerBuider>.Factory.Create(p.LayoutModel.Type);
                    mainAspCompailer.Compaile(mainWriter, p.LayoutModel);

                    
                }
                catch (Exception exp)
                {
                    throw exp;
                }
                finally
                {

                    mainHtmlWiter.Flush();

                    mainHtmlWiter.Close();
                }
            }
            catch (Exception exp)
            {

                throw exp;
            }
        }
        /// <summary>
        /// A provider from the factory creates the data model; a second provider, initialized with
        /// Config, then handles the rest in order: roles, user accounts with their role links,
        /// persons and, when an organization is defined, the organization, its units and unit
        /// membership. Roles are written before accounts, so they are present when AddUserToRoles
        /// links accounts to them.
        /// </summary>
        private static  void CreateDatabase()
        {
            try
            {
                
                string providerName = Config.DBProvider;
                IDBProviderManager provider = oXDBProviderManagerFactory.Factory.Create(providerName);
                // With ApplicationName Sales the data model is named dbSales; the name is set on
                // the portal model before the model is passed to Create.
                PortalBuilder.Proxy.oXPortalProxyA.Proxy.Portal.DataModel.Name = "db" + Config.ApplicationName;
                IDBDataModelProvider dataModel = (IDBDataModelProvider)provider.GetProvider(typeof(IDBDataModelProvider));
                DBProviderReturn<bool> _crearte = dataModel.Create(PortalBuilder.Proxy.oXPortalProxyA.Proxy.Portal.DataModel);
                // A failed create throws the provider's exception and stops all later seeding.
                if (!_crearte.Sucess) throw _crearte.Exception;

                provider = oXDBProviderManagerFactory.Factory.Create(providerName);
                provider.InitializeProvider(Config); 
                dataModel = (IDBDataModelProvider)provider.GetProvider(typeof(IDBDataModelProvider));
                 IDBArhivskiBroj dbArhivskiBroj = (IDBArhivskiBroj)provider.GetProvider(typeof(IDBArhivskiBroj));
                 dbArhivskiBroj.SetArhivskiBroj(10000);

                IDBRoleProvider   roleProvider = (IDBRoleProvider)provider.GetProvider(typeof(IDBRoleProvider));

                // Roles are matched by name: an existing name is updated and a new one is created.
                foreach (IRole role in GetRoles())
                {
                    if (roleProvider.RoleExists(role.Name).Object)
                        roleProvider.UpdateRole(role);
                    else
                        roleProvider.CreateRole(role);
                }


                IDBAccountProvider accountProvider = (IDBAccountProvider)provider.GetProvider(typeof(IDBAccountProvider));

                foreach (IUserAccount userAccount in GetUserAccounts())
                {
                    
                    // Accounts are matched by Name; each one, new or updated, is then linked to
                    // the roles listed for its UserID in tblUserRole.
                    if (accountProvider.GetUserAccount(userAccount.Name).Object == null)
                        accountProvider.CreateAccount(userAccount);
                    else
                        accountProvider.UpdateAccount(userAccount);
                    roleProvider.AddUserToRoles(UserRoles(userAccount), userAccount);
                }
                IDBPersonProvider personProvider = (IDBPersonProvider)provider.GetProvider(typeof(IDBPersonProvider));
                foreach (IPerson person in PortalBuilder.Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.Persons)
                {
                    // Persons are matched by UserAccountID, not by name.
                    DBProviderReturn<bool> r = personProvider.PersonExsist(person.UserAccountID);
                    if (r.Object)
                        personProvider.UpdatePerson(person);
                    else
                        personProvider.CreatePerson(person);
                }


                // Skipped entirely when no organization is defined; otherwise the organization is
                // created, its units attached to it, and each unit in the collection walked for
                // members.
                if (PortalBuilder.Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.Organization != null)
                {
                    IDBOrganizationProvider orgProvider =
                        (IDBOrganizationProvider)
                        provider.GetProvider(typeof(IDBOrganizationProvider));
                    IDBOrganizationUnitProvider orgUnitProvider =
                        (IDBOrganizationUnitProvider)
                        provider.GetProvider(typeof(IDBOrganizationUnitProvider));
                    orgProvider.Create(PortalBuilder.Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.Organization);
                    orgProvider.AddUnitsToOrganization(
                        PortalBuilder.Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.OrganizationUnits ,
                        PortalBuilder.Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.Organization);
                    IPersonCollection persons = 
                        PortalBuilder.Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.Persons;
                    IOrganizationUnitCollection orgUnits=
                        PortalBuilder.Proxy.oXPortalProxyA.Proxy.Portal.OrganizationModel.OrganizationUnits;
                    foreach (IOrganizationUnit orgUnit in orgUnits)
                        AddPersonToOrganizationUnit(orgUnit
                            ,orgUnitProvider
                            , persons);
                }


            }
            catch (Exception exp)
            {
                throw exp;
            }

        }
        /// <summary>
        /// Adds each person in the unit's PersonIds unless the provider reports them already in the
        /// unit, then recurses into child units depth first; a unit A with child B and grandchild C
        /// is processed A, B, C. Person IDs are resolved against the collection passed in.
        /// </summary>
        private static void AddPersonToOrganizationUnit(
            IOrganizationUnit orgUnit
            ,IDBOrganizationUnitProvider dbOrganizationUnit
            , IPersonCollection persons)
        { 
            foreach (int id in orgUnit.PersonIds)
            {
                IPerson person = persons.GetPersonById (id);
                DBProviderReturn<bool> r = dbOrganizationUnit.IsPersonInOrganizationUnit(person, orgUnit);
                if (!r.Object)
                    dbOrganizationUnit.AddPersonInOrganizationUnit(person, orgUnit);
            }
            if (orgUnit.Units.Count > 0)
            {
                foreach (IOrganizationUnit subOrgUnit in orgUnit.Units)
                    AddPersonToOrganizationUnit(subOrgUnit, dbOrganizationUnit, persons);
            }



        }

        /// <summary>
        /// Builds Role objects from the tblRole data group; a failed service call yields an empty
        /// collection. ID is unboxed with a cast, so it must be stored as an int, and Enabled goes
        /// through Convert.ToBoolean, so a boolean true, the integer 1 or the string True gives an
        /// active role; a null Name or Description throws on ToString.
        /// </summary>
        private static IRoleCollection GetRoles()
        {
                IRoleCollection roleList = new RoleCollection();
            IPortalModelManagerService modelManager = (IPortalModelManagerService)
           oXPortalProxyA.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
            IDataGroup grp = null;

            ServiceReturn<IDataGroup> sr = modelManager.GetDataGroup("tblRole");
            if (sr.Sucess)
            { 
                grp=sr.Object;
                foreach (IDGRow item in grp.Rows)
                {

                    IDGRowItem rName = item.Item("Name");
                    IDGRowItem rDescription = item.Item("Description");
                    IDGRowItem enabled = item.Item("Enabled");
                    IDGRowItem ID = item.Item("ID");

                    Role role = new Role();
                    role.Active = Convert.ToBoolean(enabled.Value);
                    role.Description = rDescription.Value.ToString();
                    role.ID = (int)ID.Value;
                    role.Name = rName.Value.ToString();
                    roleList.Add(role);    
                }
                
            }    
            
            return roleList;      
                
        }
        /// <summary>
        /// Reads tblUserRole and compares values as strings: a row with UserID 7 and RoleID 3
        /// matches an account whose UserID is 7 and adds the role whose ID is 3. GetRoles reloads
        /// tblRole on every call, once per account.
        /// </summary>
        private static IRoleCollection UserRoles(IUserAccount userAccount)
        {
            IRoleCollection roleList = new RoleCollection();
            IRoleCollection allRoles = GetRoles();
            IPortalModelManagerService modelManager = (IPortalModelManagerService)
           oXPortalProxyA.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
            IDataGroup grp = null;

            ServiceReturn<IDataGroup> sr = modelManager.GetDataGroup("tblUserRole");
            if (sr.Sucess)
            {
                grp = sr.Object;
                foreach (IDGRow item in grp.Rows)
                {
                    IDGRowItem userID = item.Item("UserID");
                    IDGRowItem roleId = item.Item("RoleID");
                    if (userID.Value.ToString() == userAccount.UserID)
                    {
                        foreach (IRole role in allRoles)
                            if (role.ID.ToString() == roleId.Value.ToString())
                                roleList.Add(role);
                    }

                }

            }

            return roleList;
        }
        /// <summary>
        /// Builds UserAccount objects from tblUserAccount and returns an empty collection when the
        /// service call fails. Each column is read with ToString, so a null value throws; Enabled
        /// is converted from its string form, and the Password column text goes through
        /// Encrypt.EncryptString before it is set.
        /// </summary>
        static IUserAccountCollection GetUserAccounts()
        {
                    IUserAccountCollection userAccountList = new UserAccountCollection();
            IPortalModelManagerService modelManager = (IPortalModelManagerService)
           oXPortalProxyA.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
            IDataGroup grp = null;

            ServiceReturn<IDataGroup> sr = modelManager.GetDataGroup("tblUserAccount");
            if (sr.Sucess)
            {
                grp=sr.Object;
                foreach (IDGRow item in  grp.Rows )
                {

                    IDGRowItem rName = item.Item("Name");
                        IDGRowItem rDescription =item.Item("Description");
                        IDGRowItem enabled=item.Item("Enabled");
                        IDGRowItem Password=item.Item("Password");
                        IDGRowItem userID=item.Item("UserID");
                        IDGRowItem FullNmae=item.Item("FullName");
                        IDGRowItem Email=item.Item("email");


                        IUserAccount userAccount = new UserAccount();
                        userAccount.UserID = userID.Value.ToString();
                        userAccount.Name = rName.Value.ToString();
                        userAccount.Description = rDescription.Value.ToString();
                        userAccount.Active = Convert.ToBoolean(enabled.Value.ToString());
                        userAccount.Password = Encrypt.EncryptString(Password.Value.ToString());
                        userAccount.FullName = FullNmae.Value.ToString();
                        userAccount.Email = Email.Value.ToString();

                        userAccountList.Add(userAccount);    
                }
                
            }    
            
            return userAccountList;      
                
             
        }
        
    }
}

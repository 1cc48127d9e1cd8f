/*
 * Builds the runtime context for one portal and resolves the brace placeholders its data criteria
 * use. DefaultPortalProxy loads the portal descriptor from the Portal folder under the web root.
 * Only then does it create the helpers: a services proxy bound to the loaded portal, a database
 * provider proxy, a language service manager reading the portal's Language subfolder, runtime
 * values and a login context. RuntimeValues turns placeholders into values taken from the session
 * token, the login context, database providers or a grid row kept in session, and SetRuntimeValues
 * writes those values back into criteria items.
 */
using System;
using PortalBuilder.PortalRuntime;
using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.Base.Baseservices;
using System.IO;
using System.Web;
using PortalBuilder.PortalServices;
using static PortalBuilder.PortalConfig;
using PortalBuilder.DatabaseProvider;



namespace PortalBuilder.PortalRuntime
{
    using static PortalBuilder.IDE.oXPortalSaver;
    public class DefaultPortalProxy : IPortalProxy
    {
        /// <summary>
        /// Stays null when the descriptor file is absent; Portal then returns null too.
        /// </summary>
        private PortalDescriptor m_PortalDescriptor;
        private string m_PortalDirectory = "";
        private ServicesProxy m_ServicesProxy;
        private DBProviderProxy m_DBProviderProxy;
        private PortalMultilang m_PortalMultilang; 

        private ISecurityToken m_SecurityToken = null;
        private IRuntimeValues m_RuntimeValues = null;
        private ILoginContext m_LoginContext = null;

        private string m_StorageDirectory = "";
 
        /// <summary>
        /// Needs HttpContext.Current during construction. If the descriptor file does not exist it
        /// returns before anything else is created, so the services, database, language,
        /// runtime-value and login members stay null and both directories stay empty. The
        /// descriptor must be loaded before ServicesProxy is built, because that proxy receives
        /// Portal, which reads m_PortalDescriptor.
        /// </summary>
        public DefaultPortalProxy() 
        {
            try
            {
                string appPath = HttpContext.Current.Server.MapPath("~/Portal/");
                string fileName = appPath + Config.PortalDescriptorName;
                if (!File.Exists(fileName))
                    return;

                m_PortalDescriptor = Saver.Load(fileName, true);
                // The directory is the Portal folder, then the descriptor file name without its
                // extension, then "//"; for a descriptor named Main.xml this gives
                // ".../Portal/Main//", and the language path below adds "Language/" to it.
                m_PortalDirectory = HttpContext.Current.Server.MapPath("~/Portal/") + Path.GetFileNameWithoutExtension(fileName) + "//";
                m_ServicesProxy = new ServicesProxy(Portal);
                m_DBProviderProxy = new DBProviderProxy();

                string languagePath = m_PortalDirectory + "Language/";
                m_PortalMultilang = new PortalMultilang(languagePath);
                m_RuntimeValues = new RuntimeValues();
                m_LoginContext = new LoginContext();


                // The setter on StorageDirectory can replace this default later.
                m_StorageDirectory = HttpContext.Current.Server.MapPath(null) + "/STORAGE_FOLDER/";

            }
            catch (Exception ex)
            {
                throw ex;
            }           
        }

        public CPortal Portal 
        {
            get { return PortalDescriptor == null ? null : PortalDescriptor.Portal; }
        }

        public PortalDescriptor PortalDescriptor
        {
            get { return m_PortalDescriptor; }           
        }

        public string PortalDirectory 
        {
            get { return m_PortalDirectory; }
        }

        public IDBProviderProxy DBProvider
        {
            get { return m_DBProviderProxy; }
        }

        public IServicesProxy PortalServices
        {
            get { return m_ServicesProxy; }
        }

        /// <summary>
        /// Both language properties ask the PortalMultilang manager on every call, so they throw a
        /// NullReferenceException when the descriptor was missing and that manager was never
        /// created.
        /// </summary>
        public ILanguageService Language { get { return (ILanguageService)m_PortalMultilang.GetService(typeof(ILanguageService)); } }
        public ILanguageManager LanguageManager { get { return (ILanguageManager)m_PortalMultilang.GetService(typeof(ILanguageManager)); } }
        /// <summary>
        /// Reads the "TOKEN" entry from the current session on every call rather than any field; it
        /// is null when there is no session or the entry is not an ISecurityToken.
        /// </summary>
        public ISecurityToken SecurityToken { get { return (HttpContext.Current.Session == null) ? null : HttpContext.Current.Session["TOKEN"] as ISecurityToken; } }
        public IRuntimeValues RuntimeValues { get { return m_RuntimeValues; } }
        public ILoginContext LoginContext { get { return m_LoginContext; } set { m_LoginContext = value; } }
        public string StorageDirectory { get { return m_StorageDirectory; } set { m_StorageDirectory = value; } }
        
    }

    public class ServicesProxy : IServicesProxy
    {
        /// <summary>
        /// Static, so it is shared by every ServicesProxy in the application domain.
        /// </summary>
        private static CPortal m_Portal = null;
        public ServicesProxy(CPortal portal)
        {
            // Only while the shared portal is still null is the passed portal stored and handed to
            // the model manager service; later instances ignore their argument.
            if (m_Portal == null)
            {
                m_Portal = portal;
                IPortalModelManagerService oIPortalModelManagerService = (IPortalModelManagerService)this.GetService(typeof(IPortalModelManagerService));
                oIPortalModelManagerService.SetPortal(m_Portal);
            }
        }

        /// <summary>
        /// Both overloads delegate to the shared oXPortalServices.Services registry, so every
        /// instance resolves the same service objects.
        /// </summary>
        public PortalBuilder.Base.IService GetService(Type serviceType)
        {
            return oXPortalServices.Services.GetService(serviceType);
        }

        public PortalBuilder.Base.IService GetService(string serviceName)
        {
            return oXPortalServices.Services.GetService(serviceName);
        }
    }

    public class DBProviderProxy : IDBProviderProxy
    {
        IDBProviderManager dbProvaderManager = null;
        Exception initError = null;
        public DBProviderProxy()
        {
            try
            {
                // Any failure while creating or initialising the provider manager is kept, and
                // GetProvider reports it as the inner exception when no manager was created.
                dbProvaderManager = oXDBProviderManagerFactory.Factory.Create(Config.DBProvider);
                dbProvaderManager.InitializeProvider(Config);

            }
            catch (Exception ex)
            {
                string exString = ex.ToString();
                initError = ex;
              
            }
        }

        /// <summary>
        /// Throws InvalidOperationException, carrying the stored construction exception, when no
        /// manager exists; otherwise the manager picks the provider.
        /// </summary>
        public IDBProvider GetProvider(Type providerType)
        {
            if (dbProvaderManager == null)
                throw new InvalidOperationException("Database provider manager is not available.", initError);
            return dbProvaderManager.GetProvider(providerType);
        }

        public IDBProvider GetProvider(string providerName)
        {
            if (dbProvaderManager == null)
                throw new InvalidOperationException("Database provider manager is not available.", initError);
            return dbProvaderManager.GetProvider(providerName);
        }
    }

    public class PortalMultilang : ServiceManger
    {

        /// <summary>
        /// Registers the language manager and language service, then initialises them together from
        /// one configuration holding the language path and a default language name.
        /// </summary>
        public PortalMultilang(string languagePath)
        {
            this.AddService(new LanguageManager());
            this.AddService(new LanguageService());

            ConfigCollection cc = new ConfigCollection();

            cc.Add("LanguagePath", languagePath);
            cc.Add("DefaultLanguage", "Macedonian");
            

            this.InitializeServices(cc);

            ILanguageManager oILanguageManager = (ILanguageManager)this.GetService(typeof(ILanguageManager));
            ILanguageService oILanguageService = (ILanguageService)this.GetService(typeof(ILanguageService));
            // If initialisation left no current language, the first language the manager lists is
            // loaded; with an empty list the service keeps no language.
            if (oILanguageService.Language == null)
            {
                Language lan = oILanguageManager.Languages.Count > 0 ? (Language)oILanguageManager.Languages[0] : null;
                if(lan != null)
                    oILanguageService.Load(lan.Name);
            }
        }        
    }

    public class RuntimeValues : IRuntimeValues
    {
        public RuntimeValues() { }

        /// <summary>
        /// Matches the exact placeholder text, case-sensitively, and reads the user, login and
        /// provider data through the static Proxy.oXPortalProxy.Proxy, not through this instance.
        /// Text that matches no case goes to GetRowValue.
        /// </summary>
        public object GetRunTimeValue(string rValue)
        {
            object returnObject = null;

            switch (rValue)
            {
                case "{UserAccount}":
                    // SecurityToken is null when there is no session, and this access then throws.
                    returnObject = Proxy.oXPortalProxy.Proxy.SecurityToken.UserName;
                    break;
                case "{UserAccountID}":
                    returnObject = Proxy.oXPortalProxy.Proxy.SecurityToken.UserID;
                    break;
                case "{SystemDate}":
                    // Only the local date is kept, with a midnight time part.
                    returnObject = DateTime.Now.Date;
                    break;
                case "{AutoID}":
                    IDBArhivskiBroj arBroj = (IDBArhivskiBroj)Proxy.oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBArhivskiBroj));
                    returnObject = arBroj.GetArhivskiBroj();
                    break;
                // Role names are joined with commas, so roles Admin and Editor give
                // "Admin,Editor". A failed lookup or a null collection leaves the empty string.
                case "{UserRole}":
                    returnObject = string.Empty;

                    IDBRoleProvider dbRoleProvider = (IDBRoleProvider)Proxy.oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBRoleProvider));
                    DBProviderReturn<IRoleCollection> dbRoles = dbRoleProvider.GetRolesForUser(Proxy.oXPortalProxy.Proxy.LoginContext.UserAccount);


                    if (dbRoles.Sucess && dbRoles.Object != null)
                    {
                        foreach (IRole role in dbRoles.Object)
                        {
                            if (returnObject == string.Empty)
                                returnObject = role.Name;
                            else
                                returnObject += "," + role.Name;
                        }
                    }
                    break;
                    
                case "{Person.email}":
                    returnObject = Proxy.oXPortalProxy.Proxy.LoginContext.Person.eMail;
                    break;
                case "{Person.FirstName}":
                    returnObject = Proxy.oXPortalProxy.Proxy.LoginContext.Person.FirstName;
                    break;
                case "{Person.FirstNameLastName}":
                    // First and last name are joined by a single space, so first name A and last
                    // name B give "A B".
                    returnObject = Proxy.oXPortalProxy.Proxy.LoginContext.Person.FirstName;
                    returnObject = returnObject + " ";
                    returnObject = returnObject + Proxy.oXPortalProxy.Proxy.LoginContext.Person.LastName;
                    break;
                case "{Person.LastName}":
                    returnObject = Proxy.oXPortalProxy.Proxy.LoginContext.Person.LastName;
                    break;
                case "{Person.Title}":
                    returnObject = Proxy.oXPortalProxy.Proxy.LoginContext.Person.Title;
                    break;
                case "{Person.OrganizationUnit}":
                    IDBPersonProvider dbPersonProviderName = (IDBPersonProvider)Proxy.oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBPersonProvider));
                    DBProviderReturn<IOrganizationUnit> returnOuName = dbPersonProviderName.GetPersonOranizationUnit(Proxy.oXPortalProxy.Proxy.LoginContext.Person.UserAccountID);
                    // A failed lookup yields an empty string; on success the unit's Name is read
                    // without a null check.
                    if (returnOuName.Sucess)
                    {
                        returnObject = returnOuName.Object.Name;
                    }
                    else
                        returnObject = string.Empty;
                    break;
                case "{Person.OrganizationUnitID}":
                    IDBPersonProvider dbPersonProviderID = (IDBPersonProvider)Proxy.oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBPersonProvider));
                    DBProviderReturn<IOrganizationUnit> returnOuID = dbPersonProviderID.GetPersonOranizationUnit(Proxy.oXPortalProxy.Proxy.LoginContext.Person.UserAccountID);
                    if (returnOuID.Sucess)
                    {
                        returnObject = returnOuID.Object.ID;
                    }
                    else
                        returnObject = string.Empty;
                    break;
                // Both organization placeholders share one provider call, and rValue then picks
                // Name or Address; a failed or empty result gives an empty string.
                case "{Organization.Name}":
                case "{Organization.Address}":
                    IDBOrganizationProvider dbOrgProv = (IDBOrganizationProvider)Proxy.oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBOrganizationProvider));
                    DBProviderReturn<IOrganization> oudbReturn = dbOrgProv.GetOrganization();
                    if (oudbReturn.Sucess && oudbReturn.Object != null)
                    {
                        if (rValue == "{Organization.Name}")
                            returnObject = oudbReturn.Object.Name;
                        else
                            returnObject = oudbReturn.Object.Address;
                    }
                    else
                        returnObject = string.Empty;
                    break;              
                default:
                    returnObject = this.GetRowValue(rValue);
                    break;
            }

            return returnObject;
        }

        /// <summary>
        /// Resolves placeholders of the form {control.column} from the session row of that control.
        /// Anything not enclosed in braces with a dot is returned unchanged, and any exception is
        /// swallowed, leaving null.
        /// </summary>
        private object GetRowValue(string rValue)
        {
            object returnObject = null;

            try
            {
                // check format for example : {GridControl.Record.PartnerID}
                if (rValue.StartsWith("{") && rValue.EndsWith("}") && rValue.IndexOf(".") > 0)
                {
                    // The split is made at the last dot, so the control ID may itself contain
                    // dots. For "{GridControl.Record.PartnerID}" the last dot is at index 19. The
                    // control ID is Substring(1, 18), "GridControl.Record", and the column is
                    // Substring(20, 9), "PartnerID". The session key read is
                    // "GridControl.Record.Row".
                    int lastDot = rValue.LastIndexOf(".");

                    string invokeControlID = rValue.Substring(1, lastDot - 1);
                    string columnName = rValue.Substring(lastDot + 1, rValue.Length - lastDot - 2);
                    string onpropname = invokeControlID + ".Row";

                    // With no session, or no IDGRow under that key, the result stays null.
                    if (HttpContext.Current.Session != null)
                    {
                        IDGRow row = HttpContext.Current.Session[onpropname] as IDGRow;
                        if (row != null)
                            returnObject = row.Item(columnName).Value;
                    }
                    
                }
                else
                    returnObject = rValue;

            }
            catch (Exception)
            {
                
            }


            return returnObject;
        }

        /// <summary>
        /// Changes the criteria items in place and does nothing for null criteria, a null item
        /// collection or an empty one.
        /// </summary>
        public void SetRuntimeValues(DBCriteria dbCriteria)
        {
            if (dbCriteria != null && dbCriteria.DBCriteriaItemsCollection != null && dbCriteria.DBCriteriaItemsCollection.Count > 0)
            {
                foreach (DBCriteriaItem item in dbCriteria.DBCriteriaItemsCollection)
                {
                    // Only items recognised as runtime values are rewritten; all others keep their
                    // stored value.
                    if (RuntimeDatabindValues.IsRuntimeValue(item.Value))
                    {
                        // A placeholder that resolves to null, such as a row value with no
                        // session row, becomes an empty string.
                        item.Value = Convert.ToString(this.GetRunTimeValue(item.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same check that SetRuntimeValues applies to each criteria item.
        /// </summary>
        public bool IsRuntimeValue(string rValue)
        {
            return RuntimeDatabindValues.IsRuntimeValue(rValue);
        }
    }
}

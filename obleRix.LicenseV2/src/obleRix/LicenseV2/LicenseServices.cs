/*
 * Holds the one shared registry of licensing services, built on first access. The private
 * constructor registers each service once, and the Services property creates the instance and
 * initialises all services with no configuration before handing it out. Callers such as the
 * licence checker look services up by type through this instance.
 */
#region [      --- Using ---             ] 
using PortalBuilder.Base;
using obleRix.LicenseV2.LicenseGUIService;
using obleRix.LicenseV2.Encryption;
using obleRix.LicenseV2.DigitalSignature;
using obleRix.LicenseV2.SoftwareLicense;
using obleRix.LicenseV2.DemoLicenseService;
#endregion

/// <summary>
/// Namespace for the license module
/// </summary>
namespace obleRix.LicenseV2
{
    public class LicenseServices : PortalBuilder.Base.ServiceManger 
    {
        #region [      --- constructors ---             ] 
        /// <summary>
        /// Constructor
        /// </summary>
        private LicenseServices()
            : base()
        {
            // Each service type is added once, so a lookup by type finds this instance. The
            // checker is registered alongside the services it consults.
            AddService(new obleRix.LicenseV2.DigitalSignature.DSService());
            AddService(new obleRix.LicenseV2.WMI.WMIService());
            AddService(new obleRix.LicenseV2.Encryption.EncryptService());
            AddService(new LicenseFilesService());
            AddService(new AssemblyService());
            AddService(new obleRix.LicenseV2.SoftwareLicense.SoftwareLicenseService());
            AddService(new obleRix.LicenseV2.LicenseGUIService.LicenseGUIService());
            AddService(new PortalBuilder.LicenseChekerService());
			AddService(new obleRix.LicenseV2.DemoLicenseService.DemoLicenseService());
        }
        #endregion

        #region [      --- static public Services ---             ]
        ///
        /// Singelton pattern ahndling of the  class LicenseServices 
        /// 
		private static LicenseServices m_Services = null;

        /// <summary>
        /// the Service socket property for the servce manger.
        /// </summary>
        public static LicenseServices Services
        {
            get
            {
                // The first read builds and initialises the registry, and later reads return the
                // same instance.
                if (m_Services == null)
                {
                    m_Services = new LicenseServices();
                    // Services are initialised only after all of them have been added, and with a
                    // null configuration.
                    m_Services.InitializeServices(null);
                }
                return m_Services;
            }
        }
        #endregion
    }

}

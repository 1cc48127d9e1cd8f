/*
 * Lets code in another application domain reach the shared service manager. Deriving from
 * MarshalByRefObject means callers hold a remote reference, and the lookups run in the domain
 * where the proxy was created. Both lookups go through oXPortalServices.Services, so the first
 * call may start that domain's manager.
 */
using System;
using PortalBuilder.Base;

namespace PortalBuilder.PortalServices
{
    ///// <summary>
    ///// Cross Domain
    ///// </summary>
    public class garroRenServicesProxy : MarshalByRefObject
    {
        #region CROSS Domain. Create DomainAppServices instance

        /// <summary>
        /// Initializes a new instance of the <see cref="garroRenServicesProxy"/> class.
        /// </summary>
        public garroRenServicesProxy()
        {
        }
        #endregion

        /// <summary>
        /// Gets the service.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <returns></returns>
        public IService GetService(Type serviceType)
        {
            // Lookup by type is delegated unchanged to the shared manager.
            return oXPortalServices.Services.GetService(serviceType);
        }

        /// <summary>
        /// Gets the service.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <returns></returns>
        public IService GetService(string serviceName)
        {
            // Lookup by name is delegated unchanged; what an unknown name returns is up to the
            // manager.
            return oXPortalServices.Services.GetService(serviceName);
        }
    }
}

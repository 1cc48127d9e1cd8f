using System;
using PortalBuilder.Base;

namespace PortalBuilder.DatabaseProvider
{
    /// <summary>
    /// oXPortalDatabaseProviderProxy
    /// </summary>
    public class oXPortalDatabaseProviderProxy : System.MarshalByRefObject
    {
        /// <summary>
        /// CreateObjRef
        /// </summary>
        /// <param name="requestedType">Type</param>
        /// <returns>ObjRef</returns>
        public override System.Runtime.Remoting.ObjRef CreateObjRef(System.Type requestedType)
        {
            return base.CreateObjRef(requestedType);
        }

        /// <summary>
        /// Inicijalizuje instance lifetime polise. 
        /// </summary>
        /// <returns>Object</returns>
        public override object InitializeLifetimeService()
        {
            // Keeps the default remoting lease, so a remote client that stops renewing loses this
            // object once the lease expires. Returning null here would keep it alive indefinitely.
            return base.InitializeLifetimeService();
        }

        /// <summary>
        /// Vraca konkretan provider po Tipu
        /// </summary>
        /// <param name="providerType">Tip</param>
        /// <returns>IDBProvider</returns>
        public IDBProvider GetProvider(Type providerType)
        {
            // Runs in the host's domain, so remote callers receive the providers configured there
            // rather than any in their own domain.
            return oXPortalDatabaseProvider.DBProviders.GetProvider(providerType);
        }

        /// <summary>
        /// Vraca konkretan provider po Nazivu
        /// </summary>
        /// <param name="providerName">Naziv</param>
        /// <returns>IDBProvider</returns>
        public IDBProvider GetProvider(string providerName)
        {
            return oXPortalDatabaseProvider.DBProviders.GetProvider(providerName);
        }
    }
}

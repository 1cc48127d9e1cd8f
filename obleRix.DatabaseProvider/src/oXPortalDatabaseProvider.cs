using System.Runtime.Remoting.Lifetime;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Proxy;
using PortalBuilder.PortalRuntime;

namespace PortalBuilder.DatabaseProvider
{
    /// <summary>
    /// oXPortalDatabaseProvider, Krucijalna klasa sistema. Svaka komunikacija sa bazom podataka vrsi se kroz nju.
    /// </summary>
    public sealed class oXPortalDatabaseProvider
    {
        #region Constructor
        /// <summary>
        /// Nemoguce je pozvati konstuktor klase. Zasticena klasa.
        /// </summary>
        protected oXPortalDatabaseProvider()
        {

        }
        #endregion

        /// <summary>
        /// Reads the proxy on every access instead of caching it, so callers always see the
        /// provider set currently held by oXPortalProxy.Proxy. There is no instance state, and the
        /// constructor is never meant to be called.
        /// </summary>
        public static IDBProviderProxy DBProviders { get { return oXPortalProxy.Proxy.DBProvider; } }
    }
}

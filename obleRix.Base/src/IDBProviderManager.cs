using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Providers added to a manager are unloaded through UnloadProviders; Dispose is a separate
    /// contract the implementer must honour.
    /// </summary>
    public interface IDBProviderManager : IDisposable
    {
        #region properties

        /// <summary>
        /// Name des Managers
        /// </summary>
        string Name { get; }

        #region methods

        /// <summary>
        /// Initialozierung des DBHosts
        /// </summary>
        /// <param name="config">Konfigurationsparamter</param>
        void InitializeProvider(ConfigCollection config);

        /// <summary>
        /// Read-only here, unlike IServiceManger.IsInitialized, so only the manager itself can mark
        /// initialization complete.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Füge ein Provider hinzu
        /// </summary>
        /// <param name="provider"></param>
        void AddProvider(IDBProvider provider);

        /// <summary>
        /// Entlade alle Provider
        /// </summary>
        void UnloadProviders();
        

        /// <summary>
        /// hole den Provider anhand seines Types
        /// </summary>
        /// <param name="providerType"></param>
        /// <returns></returns>
        IDBProvider GetProvider(Type providerType);
        
        /// <summary>
        /// hole den Provider anhand seines Namens
        /// </summary>
        /// <param name="providerName"></param>
        /// <returns></returns>
        IDBProvider GetProvider(string providerName);
        
        /// <summary>
        /// Gibt den Manager-Name und Count der zugeordeten Prodider zurück
        /// </summary>
        string Description { get; }

        /// <summary>
        /// hole den Provider anhand seines General-Type Definitions
        /// </summary>
        /// <typeparam name="TDBProvider"></typeparam>
        /// <returns></returns>
        TDBProvider GetProvider<TDBProvider>() where TDBProvider : class;

        #endregion
        #endregion Properties
    }
}

using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// IDB-Provider Interface
    /// </summary>
    public interface IDBProvider : IDisposable
    {
        #region Properties
        /// <summary>
        /// Provider-Fabrik Name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Initialisieren des Providers
        /// </summary>
        /// <param name="config"></param>
        void Initialize(ConfigCollection config);

        /// <summary>
        /// Provider-Fabrik eingerichtet?
        /// </summary>
        bool IsInitalized { get; }

        /// <summary>
        /// Beschreibung
        /// </summary>
        string Descripton { get; }

        #endregion Properties
    }
}

using System;
using System.Windows.Forms;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Daten für die Daten-Provider-Konfiguration.
    /// <para>z.B. Konfigurationsdaten für SQL-Datenban verbindung</para>
    /// </summary>
    public interface IDBProviderManagerConfig : IDisposable
    {
        #region Properties

        /// <summary>
        /// Wohin kann diesr 
        /// Steurungselement eingesetzt werden?
        /// <para>z.B. BindingSourceControl</para>
        /// </summary>
        Control Control { get; }

        /// <summary>
        /// Vereindungs-Strings eingeben
        /// </summary>
        /// <returns></returns>
        string GetConnectionString();

        /// <summary>
        /// Prüft die konfigurierten Daten
        /// auf vollständikeit
        /// </summary>
        /// <returns></returns>
        bool IsValidConfig();

        /// <summary>
        /// Initialisiere die Einstellungskomponenten
        /// </summary>
        bool Initialize(string dataModelName);

        /// <summary>
        /// Ist intialisiert?
        /// </summary>
        bool IsInitialized { get; }


        #endregion Properties
    }
}

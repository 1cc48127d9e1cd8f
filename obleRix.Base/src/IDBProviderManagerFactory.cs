using System;
using System.Collections.Generic;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Managers are registered from an assembly first; Create only succeeds for a name already
    /// registered that way.
    /// </summary>
    public interface IDBProviderManagerFactory
    {
        /// <summary>
        /// Expected to scan the assembly for classes marked with DBProviderManagerAtrribute.
        /// </summary>
        void AddDBProviderManager(System.Reflection.Assembly asm);

        /// <summary>
        /// Erstelle einen existierenden db-Manager.
        /// <note type="remarks">Der Manager muß bereits im System registirirt sein!</note>
        /// </summary>
        /// <param name="dbProviderMangerName">Name des zu erstellenden Managers</param>
        /// <returns></returns>
        IDBProviderManager Create(string dbProviderMangerName);
        /// <summary>
        /// Hole alle Daten-Provider-Manager
        /// </summary>
        List<DBProviderManagerAtrribute> ProviderManagers { get; }
    }
    /// <summary>
    /// Manager Data-Attribut object
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class DBProviderManagerAtrribute : Attribute
    {
        /// <summary>
        /// All five fields are set once in the constructor and exposed read-only, so an attribute
        /// instance never changes after creation.
        /// </summary>
        string strManagerName;
        string strDisplayName;
        string strDescription;
        string strManagerImageKey;
        /// <summary>
        /// Holds the configuration type for the manager, which is expected to implement
        /// IDBProviderManagerConfig.
        /// </summary>
        Type manngerConfigType;
        Type managerType;

        #region Ctor

        /// <summary>
        /// Konstruktor des Attribut-Objekt
        /// </summary>
        /// <param name="managerName">Manager-Name</param>
        /// <param name="config">Konfigurations-Typ</param>
        /// <param name="displayName">Anzeigename</param>
        /// <param name="description">Beschreibung</param>
        /// <param name="imageKey">Bild-Schlüssel</param>
        public DBProviderManagerAtrribute(string managerName, Type config, string displayName,
            string description, string imageKey)
        {
            // Arguments are stored without checks, so null names or types reach callers of the
            // properties unchanged.
            this.strManagerName = managerName;
            this.manngerConfigType = config;
            this.strDisplayName = displayName;
            this.strManagerImageKey = imageKey;
            this.strDescription = description;
        }

        #endregion Ctor


        #region Properties

        /// <summary>
        /// Hole den ManagerName
        /// </summary>
        public string ManagerName
        {
            // This name is the key that IDBProviderManagerFactory.Create looks up.
            get { return strManagerName; }
        }

        /// <summary>
        /// Hole den Konfigartions-Typ
        /// </summary>
        public Type ManagerConfigType
        {
            get { return manngerConfigType; }
        }

        /// <summary>
        /// Hole den Schlüssel von einem verfügbaren Bild aus dem
        /// ResourceService
        /// </summary>
        public string ManagerImageKey
        {
            get { return strManagerImageKey; }
        }

        /// <summary>
        /// Hole den Anzugebenden Display-Namen
        /// </summary>
        public string DisplayName
        {
            get { return strDisplayName; }
        }

        /// <summary>
        /// Hole die Beschreibung
        /// </summary>
        public string Description
        {
            get { return strDescription; }
        }

        /// <summary>
        /// The class carrying this attribute; set when the factory scans an assembly.
        /// </summary>
        public Type DBProviderManagerType
        {
            get { return managerType; }
            set { managerType = value; }
        }

        #endregion Properties
    }
}

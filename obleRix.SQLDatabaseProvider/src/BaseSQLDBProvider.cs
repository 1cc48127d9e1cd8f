/*
 * Holds a SQL Server connection and connection string taken from a configuration collection in
 * Initialize, and exposes both to subclasses through protected properties.
 */
namespace PortalBuilder.SQLDatabaseProviders
{
    using System;
    using System.Data.SqlClient;
    using PortalBuilder.Base;

    [Serializable]
    public class BaseSQLDBProvider : AbstractDBProvider
    {
        protected SqlConnection m_Connection = null;
        protected String m_ConnectionString=String.Empty;
        public BaseSQLDBProvider() : base()
        {
            m_Name = "BaseSQLDBProvider";
            m_Description = "Base class for all SQLDBproviders";
        }

        public override  void Initialize(ConfigCollection config)
        {
            // The as cast leaves m_Connection null when the Connection entry is not a
            // SqlConnection, instead of throwing.
            m_Connection = config["Connection"] as SqlConnection;
            m_IsInitialized = true;
            // Unlike the line above, this direct cast throws when the entry holds a non-string
            // value.
            m_ConnectionString = (string)config["KEY_ConnectionString"];

        }
        /// <summary>
        /// Virtual, so a derived provider can return its own connection instead of the configured
        /// one.
        /// </summary>
        protected virtual SqlConnection Connection
        {
            get
            {
                return m_Connection;
            }
        }
        protected String ConnectionString
        {
            get
            {
                return m_ConnectionString;
            }
        }
    }
}

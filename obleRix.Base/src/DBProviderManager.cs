using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Static frontend for IDBPoroverManager. By defult you can work with custom implementation of IDBPoroverManager
    /// Don't forget to call AttachDBProviderManager before you call DBProviderManager.DBProviders
    /// </summary>
    public class DBProviderManager
    {       
        private static object lockObj = new object();
        private static IDBProviderManager m_DBProviderManager;

        protected DBProviderManager()
        {
            
        }

        public static IDBProviderManager DBProviders
        {
            get 
            {
                if (m_DBProviderManager == null)
                {
                    lock (lockObj)
                    {
                    }
                }
                return m_DBProviderManager;
            }
        }

        /// <summary>
        ///  Use this method to set implementation of IDBPRoviderManager, must be called first before using DBProviderManager
        /// </summary>
        /// <param name="dbpManager">Custom implementation of IDBPRoviderManager</param>
        public static void AttachDBProviderManager(IDBProviderManager dbpManager)
        {
            if (m_DBProviderManager != null)
                throw new Exception("There already atached DBProviderManager");
            m_DBProviderManager = dbpManager;
        }
    }
}

/*
 * Keeps an ordered list of database providers, initializes them with one shared configuration, and
 * resolves a provider by type or by name. Lookups scan the list in insertion order and memoize the
 * first match in a per-type or per-name dictionary, so later calls skip the scan. Providers that
 * implement IDBHostProvider get this manager as their host, so they can find sibling providers.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Default implemention if IDBROvderManager, handle multiple providers
    /// </summary>
    public class AbstractDBProviderManager : IDBProviderManager, IDisposable, IDBProviderHost
    {
        public AbstractDBProviderManager()
        {            
        }
        #region IDBProviderManager Members

        public string Name
        {
            get { return m_Name; }
        }

       

        /// <summary>
        /// The config is stored so providers added later through AddProvider get the same settings;
        /// providers already initialized are skipped.
        /// </summary>
        public virtual void InitializeProvider(ConfigCollection config)
        {
            m_Config = config;
            foreach (IDBProvider p in providerList)
                if (!p.IsInitalized) 
                    p.Initialize(config);
            m_IsInitialized = true;
        }

        public bool IsInitialized
        {
            get { return m_IsInitialized; }
        }

        public void AddProvider(IDBProvider provider)
        {
            if (provider is IDBHostProvider)
            {
                (provider as IDBHostProvider).DBProviders = this;
            }


            // Once the manager is initialized, a late-added provider is initialized right away
            // with the stored config; before that, InitializeProvider takes care of it.
            if (m_IsInitialized && !provider.IsInitalized)
                provider.Initialize(m_Config);
            providerList.Add(provider);
        }

        /// <summary>
        /// Only the list and both caches are emptied; IsInitialized and the stored config stay, so
        /// providers added afterwards are initialized immediately.
        /// </summary>
        public void UnloadProviders()
        {
            providerList.Clear();
            providerNameHashtable.Clear();
            providerTypeHashtable.Clear();
        }

        /// <summary>
        /// Matches interfaces and base classes too: the first listed provider assignable to
        /// providerType wins and is cached, and a cached type keeps returning that provider even if
        /// another matching one is added later. When nothing matches, null is returned and nothing
        /// is cached.
        /// </summary>
        public IDBProvider GetProvider(Type providerType)
        { 

            if (providerTypeHashtable.ContainsKey(providerType))
            {
                IDBProvider p = providerTypeHashtable[providerType];
                if (p != null) return p;
            }

            foreach (IDBProvider prov in providerList)
                if (providerType.IsInstanceOfType(prov))
                {
                    providerTypeHashtable.Add(providerType, prov);
                    return prov;
                }

			return null;
        }

        public IDBProvider GetProvider(string providerName)
        {            
            if (providerNameHashtable.ContainsKey(providerName))
            {
                IDBProvider p = providerNameHashtable[providerName];
                if (p != null) return p;
            }

            foreach (IDBProvider prov in providerList)
                if (providerName == prov.Name)
                {
                    providerNameHashtable.Add(providerName, prov);
                    return prov;
                }

			return null;
        }

        public string Description
        {
            get { return m_Description;}
        }

        public virtual void Dispose()
        {            
        }

        #endregion

        #region IDBProviderHost Members

        IDBProvider PortalBuilder.Base.IDBProviderHost.GetProvider(Type providerType)
        {
            return GetProvider(providerType);
        }

        TDBProvider PortalBuilder.Base.IDBProviderHost.GetProvider<TDBProvider>()
        {
            return this.GetProvider<TDBProvider>();
        }
        /// <summary>
        /// Returns null when no provider matches or the match is not a TDBProvider.
        /// </summary>
        public TDBProvider GetProvider<TDBProvider>()where TDBProvider :class
        {
 	        return GetProvider(typeof(TDBProvider)) as TDBProvider;
        }
        #endregion

        

     

        protected bool m_IsInitialized =false;
        protected List<IDBProvider> providerList = new List<IDBProvider>();
        protected Dictionary<Type, IDBProvider> providerTypeHashtable = new Dictionary<Type, IDBProvider>();
        protected Dictionary<string, IDBProvider> providerNameHashtable = new Dictionary<string, IDBProvider>();

        protected string m_Name="Default DB Provider";
        protected string m_Description="Default implementation of DBProvider manger";
        protected ConfigCollection m_Config = null;



    }
}

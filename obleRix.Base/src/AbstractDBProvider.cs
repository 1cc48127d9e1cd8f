/*
 * Serves as the base for database providers. It holds a name, an initialization flag and a
 * description that subclasses fill in, and exposes them read-only. It keeps a provider host that
 * is assigned through the explicit IDBHostProvider property. Subclasses call GetProvider to reach
 * other providers through that host. Subclasses must implement Initialize.
 */
using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// This class is a base for all db providers
    /// </summary>
    [Serializable() ]public abstract class AbstractDBProvider : MarshalByRefObject, IDBProvider, IDisposable, IDBHostProvider
    {
        #region Protected Memebers
        protected string m_Name = string.Empty;
        protected bool m_IsInitialized = false;
        protected string m_Description = string.Empty;
        /// <summary>
        /// Only the explicit IDBHostProvider.DBProviders setter assigns this, so it stays null
        /// until a host sets it.
        /// </summary>
        private IDBProviderHost m_DBProviders = null;
        #endregion

        #region Public Methods
        public abstract void Initialize(ConfigCollection config);
        #endregion

        #region Constactor
        public AbstractDBProvider()
        {
        }
        #endregion

        #region IDBProviderBase Members
        public string Name
        {
            get { return m_Name; }
        }

        public bool IsInitalized
        {
            get { return m_IsInitialized; }
        }

        public string Descripton
        {
            get { return m_Description; }
        }

        #endregion

        #region IDisposable Members

        public virtual void Dispose()
        {
        }

        #endregion

        #region IDBHostProvider Memebers
        IDBProviderHost IDBHostProvider.DBProviders
        {
            get
            {
                return this.m_DBProviders;
            }
            set
            {
                this.m_DBProviders = value;
            }
        }

        /// <summary>
        /// Returns null rather than throwing while no host has been assigned, so a provider that
        /// asks for a sibling too early gets null.
        /// </summary>
        protected IDBProvider GetProvider(Type providerType)
        {
            if (this is IDBHostProvider && ((IDBHostProvider)this).DBProviders != null)
                return ((IDBHostProvider)this).DBProviders.GetProvider(providerType);
            else
                return null;
        }
        #endregion
    }
}

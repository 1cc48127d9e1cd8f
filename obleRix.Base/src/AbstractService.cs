using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Base of every service: name, initialised flag, the Initialize/Unload events and the host that
    /// the service manager injects when the service is added. InitilizeService does not set the
    /// flag itself; each service marks itself initialised when its own work is done.
    /// </summary>
    public abstract class AbstractService : IService, IServiceHostProvider
    {
        protected bool m_IsInitalized = false;
        protected string m_Name = string.Empty;
        private IServiceHost m_Services = null;

        public event EventHandler Initialize;
        public event EventHandler Unload;

        public AbstractService()
        {
            m_Name = GetType().Name;
        }

        #region IService Members

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public bool IsInitalized
        {
            get { return m_IsInitalized; }
        }

        public virtual void InitilizeService(ConfigCollection config)
        {
            OnInitialize();
        }

        public virtual void UnloadService()
        {
            OnUnload();
            m_IsInitalized = false;
        }

        #endregion

        #region IServiceHostProvider Members

        public IServiceHost Services
        {
            get { return m_Services; }
            set { m_Services = value; }
        }

        #endregion

        protected virtual void OnInitialize()
        {
            if (Initialize != null)
                Initialize(this, EventArgs.Empty);
        }

        protected virtual void OnUnload()
        {
            if (Unload != null)
                Unload(this, EventArgs.Empty);
        }

        #region IDisposable Members

        public virtual void Dispose()
        {
            if (m_IsInitalized)
                UnloadService();
        }

        #endregion
    }
}

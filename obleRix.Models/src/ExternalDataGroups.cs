/*
 * Keeps a local copy of the data groups that an outside provider reports. The constructor copies
 * them at once, so the provider must not be null. Synchronize has the provider sync first and then
 * copies again, so the copy matches the provider's state after that call.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The data groups a portal takes from an outside database, through the provider that reads
    /// them; one provider a portal.
    /// </summary>
    [Serializable]
    public class ExternalDataGroups
    {
        protected IExternalDataGroupProvider m_Provider;
        protected IDataGroupCollection m_DataGroups = new DataGroupCollection();

        public ExternalDataGroups(IExternalDataGroupProvider provider)
        {
            m_Provider = provider;
            CopyProviderGroups();
        }

        private void CopyProviderGroups()
        {
            // Clearing first leaves only the provider's current groups in the copy. A null
            // provider list leaves the copy empty, and DataGroups keeps returning this same
            // collection object.
            m_DataGroups.Clear();
            if (m_Provider.DataGroups != null)
                foreach (IDataGroup dataGroup in m_Provider.DataGroups)
                    m_DataGroups.Add(dataGroup);
        }

        public string ProviderType
        {
            get { return m_Provider.ProviderType; }
        }

        public IDataGroupCollection DataGroups
        {
            get { return m_DataGroups; }
        }

        public bool ShowConfig()
        {
            return m_Provider.ShowConfig();
        }

        public void Synchronize()
        {
            m_Provider.Synchronize();
            CopyProviderGroups();
        }
    }
}

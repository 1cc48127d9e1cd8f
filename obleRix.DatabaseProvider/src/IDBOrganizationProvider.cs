using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.DatabaseProvider
{
    /// <summary>
    /// IDBOrganizationProvider
    /// </summary>
    public interface IDBOrganizationProvider
    {
        /// <summary>
        /// Kreira organizaciju u bazi podataka
        /// </summary>
        /// <param name="iOrganization">iOrganization</param>
        DBProviderReturn<bool> Create(IOrganization iOrganization);
        
        /// <summary>
        /// Brise IOrganization iz baze podataka
        /// </summary>
        /// <param name="iOrganization">iOrganization</param>
        /// <param name="throwIsPopulated">ukoliko organizacija nije prazna, baca exception</param>
        DBProviderReturn<bool> Delete(IOrganization iOrganization, bool throwIsPopulated);
        
        /// <summary>
        /// Azurira IOrganization
        /// </summary>
        /// <param name="iOrganization">iOrganization</param>
        DBProviderReturn<bool> Update(IOrganization iOrganization);
        
        /// <summary>
        /// Dodaje OrganizationUnit-e u Organizaciju
        /// </summary>
        /// <param name="units">units</param>
        /// <param name="iOrganization">iOrganization</param>
        DBProviderReturn<bool> AddUnitsToOrganization(IOrganizationUnitCollection units, IOrganization iOrganization);
        /// <summary>
        /// Brise odredjeni OrganiztionUnit iz Organizacije
        /// </summary>
        /// <param name="units">units</param>
        /// <param name="iOrganization">iOrganization</param>
        DBProviderReturn<bool> DeleteUnitsFromOrganization(IOrganizationUnitCollection units, IOrganization iOrganization);

        /// <summary>
        /// Dohvata IOranization na osnovu Naziva organizacije
        /// </summary>
        /// <param name="organizationName">organizationName</param>
        DBProviderReturn<IOrganization> GetOrganization(string organizationName);

        /// <summary>
        /// Dohvata prvu organizaciju
        /// </summary>
        DBProviderReturn<IOrganization> GetOrganization();

        /// <summary>
        /// Dohvata IOranization na osnovu identifikatora organizacije
        /// </summary>
        /// <param name="organizationID">organizationID</param>
        DBProviderReturn<IOrganization> GetOrganization(int organizationID);
        
        /// <summary>
        /// Vraca sve Organizacije
        /// </summary>
        DBProviderReturn<IOrganizationCollection> GetAllOrganizations();

        /// <summary>
        /// Vraca sve OrganizationUnit-e u IOrganization-i
        /// </summary>
        /// <param name="iOrganization">iOrganization</param>
        DBProviderReturn<IOrganizationUnitCollection> GetOrganizationUnits(IOrganization iOrganization);
        
        /// <summary>
        /// Metoda koja testira stanje organizacije u bazi podataka
        /// </summary>
        /// <param name="organizationName">organizationName</param>
        DBProviderReturn<bool> OrganizationExists(string organizationName);

        /// <summary>
        /// Metoda koja vraca status populated
        /// </summary>
        /// <param name="iOrganization">iOrganization</param>
        DBProviderReturn<bool> HasUnit(IOrganization iOrganization);
    }
}

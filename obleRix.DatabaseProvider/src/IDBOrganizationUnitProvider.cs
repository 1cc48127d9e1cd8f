using PortalBuilder.Base;
using PortalBuilder.Model;
using System;

namespace PortalBuilder.DatabaseProvider 
{
    /// <summary>
    /// IDBOrganizationUnitProvider
    /// </summary>
    public  interface IDBOrganizationUnitProvider: IDisposable, IDBProvider
	{
        /// <summary>
        /// Kreira pravu novog OrganizationUnit-a u bazi, kao i relaciju sa njenim vlasnikom.
        /// </summary>
        DBProviderReturn<IOrganizationUnit> Create(IOrganization organization, IOrganizationUnit organizationUnit);

        /// <summary>
        /// Brise OrganizationUnit iz baze
        /// </summary>
        /// <param name="unitName">unitName</param>
        DBProviderReturn<bool> Delete(string unitName);
        
        /// <summary>
        /// Azurira OrganizationUnit u bazi
        /// </summary>
        /// <param name="iOrganiztionUnit">iOrganiztionUnit</param>
        DBProviderReturn<bool> Update(IOrganizationUnit iOrganiztionUnit);

        /// <summary>
        /// Dohvata OrganizationUnit iz baze
        /// </summary>
        /// <param name="unitName">unitName</param>
        DBProviderReturn<IOrganizationUnit> GetOrganiztionUnit(string unitName);
        
        /// <summary>
        /// Dohvata OrganizationUnit iz baze
        /// </summary>
        /// <param name="unitID">unitID</param>
        DBProviderReturn<IOrganizationUnit> GetOrganizationUnit(string unitID);

        /// <summary>
        /// Dohvata sve organizacione jedinice
        /// </summary>
        DBProviderReturn<IOrganizationUnitCollection> GetAllOrganiztionUnits();

        /// <summary>
        /// Testira postojanje organizacione jedinice u bazi podatak
        /// </summary>
        /// <param name="unitName">Naziv jedinstvene organizacione jedinice</param>
        DBProviderReturn<bool> UnitExists(string unitName);

        /// <summary>
        /// Metoda koja dohvata sve person iz baze koji pripadaju od iznje jedinici
        /// </summary>
        /// <param name="Unit">Unit</param>
        DBProviderReturn<IPersonCollection> GetPersonsInOrganizationUnit(IOrganizationUnit Unit);
        /// <summary>
        /// Metoda dodaje person u odredjenu organizacionu jedinicu na osnovu adekrvatnih parameatra
        /// </summary>
        /// <param name="Person">Person</param>
        /// <param name="Unit">Unit</param>
        DBProviderReturn<bool> AddPersonInOrganizationUnit(IPerson Person, IOrganizationUnit Unit);
        /// <summary>
        /// Metoda brisi odrdjenu personu iz organizacione jedinice
        /// </summary>
        DBProviderReturn<bool> RemovePersonFromOrganizationUnit(IPerson Person, IOrganizationUnit Unit);

        /// <summary>
        /// Metoda koja testira da li se pesron nalazi u organizacinoj jedinici
        /// </summary>
        DBProviderReturn<bool> IsPersonInOrganizationUnit(IPerson Person, IOrganizationUnit Unit);

    }
}

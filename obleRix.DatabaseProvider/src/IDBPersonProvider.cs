using PortalBuilder.Base;
using PortalBuilder.Model;
namespace PortalBuilder.DatabaseProvider 
{
    /// <summary>
    ///IDBPersonProvider
    /// </summary>
    public  interface IDBPersonProvider
    {
        /// <summary>
        /// Metoda kreira novog korisnika u bazi podataka
        /// </summary>
        /// <param name="person">person</param>
        DBProviderReturn<bool> CreatePerson(IPerson person);
        /// <summary>
        /// Metoda azurira korisnika u bazi podataka
        /// </summary>
        /// <param name="person">person</param>
        DBProviderReturn<bool> UpdatePerson(IPerson person);
        /// <summary>
        /// Metoda brise korisnika iz baza podataka
        /// </summary>
        /// <param name="person">person</param>
        DBProviderReturn<bool> DeletePerson(IPerson person);

        /// <summary>
        /// Testira da li account sa zadatim id-om ima vezanu personu.
        /// </summary>
        /// <param name="UserAccountID">Identifikator User Account-a</param>
        DBProviderReturn<bool> PersonExsist(int UserAccountID);
        
        /// <summary>
        /// Opis: Vraca person jedinicu na osnovu UserAccountID iz baze podataka.
        /// </summary>
        /// <param name="UserAccountID">jedinsteni ID UserAccountID-a</param>
        DBProviderReturn<IPerson> GetPerson(int UserAccountID);
        
        /// <summary>
        /// Opis: GetPersonOranizationUnit
        /// </summary>
        /// <param name="UserAccountID">UserAccountID</param>
        DBProviderReturn<IOrganizationUnit> GetPersonOranizationUnit(int UserAccountID);
    }
}

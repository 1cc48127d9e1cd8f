using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.DatabaseProvider
{
    /// <summary>
    /// IDBPermissionProvider
    /// </summary>
    public interface IDBPermissionProvider
    {
        /// <summary>
        /// Kreira novi permisju u bazi. Azurira objekat permission sa podacima koji su se tu nalaze
        /// datom baze podataka.
        /// </summary>
        /// <param name="permission">permission</param>
        DBProviderReturn<bool> Create(IPermission permission);

        /// <summary>
        /// Brise odgovarajucu permisiju iz baze podataka.
        /// </summary>
        /// <param name="permission">permission</param>
        DBProviderReturn<bool> Delete(IPermission permission);

        /// <summary>
        /// Vraca kolekciju svih dostupnih permisija u bazi podataka
        /// </summary>
        DBProviderReturn<IPermissionCollection> GetPermissions();

        /// <summary>
        /// Dohvata permision iz baze podataka
        /// </summary>
        /// <param name="permision">permision</param>
        DBProviderReturn<IPermission> GetPermision(string permision);

        /// <summary>
        /// Testira da li permission postoji u bazi podataka.
        /// </summary>
        /// <param name="permission">Naziv Permission-a</param>
        DBProviderReturn<bool> PermissionExists(string permission);
    }
}

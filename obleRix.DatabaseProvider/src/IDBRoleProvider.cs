using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.DatabaseProvider
{
    /// <summary>
    /// IDBRoleProvider
    /// </summary>
    public interface IDBRoleProvider
    {
        /// <summary>
        /// Kreira novu Rolu u bazi podataka na osnovu parametra Iole
        /// </summary>
        /// <param name="iRole">Rola</param>
        DBProviderReturn<bool> CreateRole(IRole iRole);

        /// <summary>
        /// Brise iRole iz baze podataka
        /// </summary>
        /// <param name="iRole">Identifikator role</param>
        /// <param name="throwOnPopulatedRole">ukoliko Role nije prazna, baca izuzetak</param>
        DBProviderReturn<bool> DeleteRole(IRole iRole, bool throwOnPopulatedRole);

        /// <summary>
        /// Azurira Role u bazi podataka
        /// </summary>
        /// <param name="iRole">Rola</param>
        DBProviderReturn<bool> UpdateRole(IRole iRole);

        /// <summary>
        /// Dodaje korisnika u ulogu (vezu korisnik-uloga)
        /// </summary>
        /// <param name="roles">Skup uloga</param>
        /// <param name="user">Korisnik</param>
        DBProviderReturn<bool> AddUserToRoles(IRoleCollection roles, IUserAccount user);
        /// <summary>
        /// Brise korisnika iz uloge (veze korisnik-uloga)
        /// </summary>
        /// <param name="user">korisnik</param>
        /// <param name="roles">skup uloga</param>
        DBProviderReturn<bool> RemoveUserFromRoles(IUserAccount user, IRoleCollection roles);

        /// <summary>
        /// Metoda koja testira da li se postoji data rola (roleID) i dati korisnik u vezi korisnik-uloga.
        /// </summary>
        /// <param name="userAccount">Korisnik</param>
        /// <param name="roleID">Identifikator role</param>
        DBProviderReturn<bool> IsUserInRole(string userAccount, int roleID);
        
        /// <summary>
        /// Vraca sve korisnike u date role
        /// </summary>
        /// <param name="roleName">naziv role</param>
        DBProviderReturn<IUserAccountCollection> GetUsersInRole(string roleName);

        /// <summary>
        /// Vraca sve korisnike u date role
        /// </summary>
        /// <param name="roleID">identifikator role</param>
        DBProviderReturn<IUserAccountCollection> GetUsersInRole(int roleID);

        /// <summary>
        /// Vraca sve role u kojima se nalazi dati korisnik
        /// </summary>
        /// <param name="user">Korisnik</param>
        DBProviderReturn<IRoleCollection> GetRolesForUser(IUserAccount user);

        /// <summary>
        /// Metoda testira da li dati korisnik pripada datoj roli
        /// </summary>
        /// <param name="iUser">Korisnik</param>
        /// <param name="iRole">Rola</param>
        DBProviderReturn<bool> IsUserInRole(IUserAccount iUser, IRole iRole);

        /// <summary>
        /// Dodaje organizacionu jedinicu u dati skup uloga (organizaciona jedinica - uloga)
        /// </summary>
        /// <param name="roles">Kolekcija uloga</param>
        /// <param name="organization">Organizacija</param>
        DBProviderReturn<bool> AddOrganizationToRoles(IRoleCollection roles, IOrganizationUnit organization);
        
        /// <summary>
        /// Brise organizaciju iz data uloge (organization-role)
        /// </summary>
        /// <param name="organization">Organizacija</param>
        /// <param name="role">uloga</param>
        DBProviderReturn<bool> RemoveOrganizationFromRole(IOrganization organization, IRole role);

        #region Role State API

        /// <summary>
        /// Dohvata rolu iz baze podataka
        /// </summary>
        /// <param name="roleName">Opis: Naziv role</param>
        DBProviderReturn<IRole> GetRole(string roleName);

        /// <summary>
        /// Dohvata sve role iz baze podataka
        /// </summary>
        DBProviderReturn<IRoleCollection> GetAllRoles();

        /// <summary>
        /// Metoda vraca true ukolico se rola nalazi u bazi podataka
        /// </summary>
        /// <param name="roleName">Naziv role</param>
        DBProviderReturn<bool> RoleExists(string roleName);

        /// <summary>
        /// Omogucava datu rolu u sistemu (ovde u DB)
        /// </summary>
        /// <param name="iRole">rola</param>
        DBProviderReturn<bool> EnableRole(IRole iRole);
        
        /// <summary>
        /// Onemogucava datu rolu u DB
        /// </summary>
        /// <param name="iRole">rola</param>
        DBProviderReturn<bool> DisableRole(IRole iRole);

        #endregion Role State API

        /// <summary>
        /// Dodaje permisiju na datu role.
        /// </summary>
        /// <param name="iRole">uloga koja ce dobiti privilegiju</param>
        /// <param name="permisions">Skup privilegija</param>
        DBProviderReturn<bool> AddRolePermisions(IRole iRole, IPermissionCollection permisions);
       
        /// <summary>
        /// Brise permisiju sa zadate role
        /// </summary>
        /// <param name="iRole">role koje ce izgubiti privilegiju</param>
        /// <param name="permisions">Privilegije koje ce biti uzete</param>
        DBProviderReturn<bool> DeleteRolePermision(IRole iRole, IPermissionCollection permisions);

        /// <summary>
        /// Vraca sve privilegije date role
        /// </summary>
        /// <param name="iRole">role ciji se skupu privilegija pristupa.</param>
        DBProviderReturn<IPermissionCollection> GetRolePermisions(IRole iRole);

        /// <summary>
        /// Metoda testira da li zadata role ima zadatu privilegiju
        /// </summary>
        /// <param name="roleName">Opis: Naziv role koja se testira za privilegiju.</param>
        /// <param name="permissionName">Opis: Privilegija koja se testira.</param>
        DBProviderReturn<bool> HasPermision(string roleName, string permissionName);

    }
}

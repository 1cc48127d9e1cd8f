using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.DatabaseProvider
{
    /// <summary>
    /// Provajder UserAccount. 
    /// </summary>
    public interface IDBAccountProvider
    {
        #region On Database Request

        /// <summary>
        /// Kreira novi User Account na osnovu parametra UserAccount
        /// </summary>
        /// <param name="userAccount">User Account</param>
        /// <returns>DBProviderReturn bool</returns>
        DBProviderReturn<bool> CreateAccount(IUserAccount userAccount);
        
        /// <summary>
        /// Brise Izabrani Account
        /// </summary>
        /// <param name="name">Id usera u bazi</param>
        /// <returns>DBProviderReturn bool</returns>
        DBProviderReturn<bool> DeleteAccount(string name);

        /// <summary>
        /// Update User Accounta  
        /// </summary>
        /// <param name="iUserAccount">User Account</param>
        /// <returns>DBProviderReturn bool</returns>
        DBProviderReturn<bool> UpdateAccount(IUserAccount iUserAccount);
         
        /// <summary>
        /// Metoda vraca User Account cija je vrednost UserAccount.Username jednaka parametru name. Ukoliko Account ne
        ///     postoji metoda vraca Null u polju IUserAccount.
        /// </summary>
        /// <param name="name">Jedistveno ime korsinika</param>
        /// <returns>DBProviderReturn IUserAccount</returns>
        DBProviderReturn<IUserAccount> GetUserAccount(string name);
        
        /// <summary>
        /// Metoda vraca sve prisutne usere u sistemu. 
        /// </summary>
        /// <returns>DBProviderReturn IUserAccountCollection</returns>
        DBProviderReturn<IUserAccountCollection> GetAllAccounts();
     
        /// <summary>
        /// Metoda cuva vrednost UserAccount.Enabled u bazi podataka
        /// </summary>
        /// <param name="name">Identifikator User Account-a</param>
        /// <param name="enabled">Vrednost koja se cuva</param>
        /// <returns>DBProviderReturn bool</returns>
        DBProviderReturn<bool> SetAccountStatus(string name, bool enabled);

        #endregion

        /// <summary>
        /// Metoda testira validnost permisije za izabranog korisnika
        /// </summary>
        /// <param name="accountName">Ime Account-a</param>
        /// <param name="permission">Permisija</param>
        /// <returns>DBProviderReturn bool</returns>
        DBProviderReturn<bool> HasPermission(string accountName, string permission);

        /// <summary>
        /// Metoda testira validnost permisije za izabranog korisnika
        /// </summary>
        /// <param name="accountName">Ime Account-a</param>
        /// <param name="permissionID">PermissionID</param>
        /// <returns>DBProviderReturn bool</returns>
        DBProviderReturn<bool> HasPermission(string accountName, int permissionID);

        /// <summary>
        /// Metoda vraca sve permisije za izabranog korisnika.
        /// </summary>
        /// <param name="accountName">Ime Account-a</param>
        /// <returns>DBProviderReturn IPermissionCollection</returns>
        DBProviderReturn<IPermissionCollection> GetAccountPermisions(string accountName);
    }
}

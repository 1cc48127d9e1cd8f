using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.DatabaseProvider
{
    /// <summary>
    /// IDBTokenProvider
    /// </summary>
    public interface IDBTokenProvider
    {
        /// <summary>
        /// Kreira novi ISecurity u bazi na osnovu paramateta objekta.
        /// </summary>
        /// <param name="iSecurityToken">Parametri security token-a</param>
        DBProviderReturn<bool> Create(ISecurityToken iSecurityToken);
        
        /// <summary>
        /// Brise ISecuriy iz baze podataka
        /// </summary>
        /// <param name="token">Naziv soptveneg tokena</param>
        DBProviderReturn<bool> Delete(string token);

        /// <summary>
        /// Brise sve tokene iz baze ciji je odgovarajuci expireTime u proslosti.
        /// </summary>
        DBProviderReturn<bool> DeleteExpireTokens();

        /// <summary>
        /// Dohvata iz baze podataka svojstva zadatog tokena (ISecurityToken)
        /// </summary>
        /// <param name="token">token nad kojim se vrsi upit</param>
        DBProviderReturn<ISecurityToken> GetToken(string token);

        /// <summary>
        /// Dohvata iz baze podataka svojstva tokena na osnovu zadatog accounta (ISecurityToken)
        /// </summary>
        /// <param name="UserId">Identifikator User Account-a</param>
        DBProviderReturn<ISecurityToken> GetTokenByUsername(int UserId);

        /// <summary>
        /// Metoda vraca validnost tokena posmatranjem daytuma isteka i svih uslova.
        /// </summary>
        /// <param name="token">Naziv tokena</param>
        DBProviderReturn<bool> IsValid(string token);

    }
}

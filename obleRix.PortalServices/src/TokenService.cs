/*
 * Issues, checks and classifies security tokens stored through the token provider. CreateToken
 * builds a token for a user ID that expires 60 minutes after creation, takes its string from the
 * host's IGUIDService and stores it. AnonymousToken finds the anonymous account and passes it to
 * CreateToken. ValidToken asks the provider whether a token string is valid, and IsAnonymousToken
 * decides from the token's UserName alone.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.DatabaseProvider;

namespace PortalBuilder.PortalServices {
    public class TokenService : AbstractService, ITokenService {

        public TokenService() {
        }

        #region ITokenService Members
        public override void InitilizeService(ConfigCollection config) {
            base.InitilizeService(config);
        }

        /// <summary>
        /// The token is returned only after the provider's Create succeeds. Times come from
        /// DateTime.Now, which is local time, so a token created at 10:00 expires at 11:00. The
        /// user ID is stored twice, as the string UserID and as the integer ID.
        /// </summary>
        public ServiceReturn<ISecurityToken> CreateToken(int userID, string account) {
            ServiceReturn<ISecurityToken> ret = new ServiceReturn<ISecurityToken>();
            ISecurityToken sec = new SecurityToken();
            try {
                IDBTokenProvider tokenProvider = (IDBTokenProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBTokenProvider));
                IDBAccountProvider pr = (IDBAccountProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBAccountProvider));

                sec.UserID = Convert.ToString(userID);
                sec.DateCreate = DateTime.Now;
                sec.DateExpire = sec.DateCreate.AddMinutes(60);
                sec.UserName = account;
                //max 32 chars                
                IGUIDService guidService = (IGUIDService)((IServiceHostProvider)this).Services.GetService(typeof(IGUIDService));
                sec.Token = guidService.GetGUID(32);
                sec.ID = userID;
                DBProviderReturn<bool> createRet = tokenProvider.Create(sec);
                if (createRet.Sucess) {
                    ret.Sucess = true;
                    ret.Object = sec;
                } else {
                    ret.Object = null;
                    ret.Sucess = false;
                    ret.Exception = createRet.Exception;
                }
                return ret;
            } catch (Exception ex) {
                ret.Exception = ex;
                ret.Sucess = false;
                return ret;
            }
        }

        /// <summary>
        /// Sucess tells whether the provider check ran, and Object tells whether the token is
        /// valid. A check that runs on an invalid token gives Sucess true and Object false. A
        /// provider failure gives Sucess false, Object false and the provider's Exception.
        /// </summary>
        public ServiceReturn<bool> ValidToken(string token) {
            ServiceReturn<bool> ret = new ServiceReturn<bool>();
            try {
                IDBTokenProvider tokenProvider = (IDBTokenProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBTokenProvider));
                DBProviderReturn<bool> ok = tokenProvider.IsValid(token);
                if (ok.Sucess) {
                    ret.Sucess = true;
                    ret.Object = ok.Object;
                } else {
                    ret.Sucess = false;
                    ret.Exception = ok.Exception;
                    ret.Object = false;
                }
                return ret;
            } catch (Exception ex) {
                ret.Exception = ex;
                ret.Sucess = false;
                return ret;
            }
        }

        #endregion

        /// <summary>
        /// Looks up "Anonymous" and then "Anonimous", the same two names IsAnonymousToken accepts.
        /// Unlike the other methods it has no try/catch, so provider exceptions or a non-numeric
        /// UserID reach the caller. When neither account exists, the returned Exception is the one
        /// from the second lookup.
        /// </summary>
        public ServiceReturn<ISecurityToken> AnonymousToken() {
            IDBAccountProvider pr = (IDBAccountProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBAccountProvider));
            DBProviderReturn<IUserAccount> ret = pr.GetUserAccount("Anonymous");
            if (ret.Object == null)
                ret = pr.GetUserAccount("Anonimous");
            if (ret.Object == null) {
                ServiceReturn<ISecurityToken> fail = new ServiceReturn<ISecurityToken>();
                fail.Sucess = false;
                fail.Exception = ret.Exception;
                return fail;
            }
            return CreateToken(Int32.Parse(ret.Object.UserID), ret.Object.Name);
        }

        /// <summary>
        /// Only UserName is compared, exactly and case-sensitively, against the two anonymous
        /// names, and a null token gives Object false. Sucess is never set here.
        /// </summary>
        public ServiceReturn<bool> IsAnonymousToken(ISecurityToken token) {
            ServiceReturn<bool> ret = new ServiceReturn<bool>();
            ret.Object = false;
            if (token == null)
                return ret;
            if (token.UserName == "Anonymous" || token.UserName == "Anonimous") {
                ret.Object = true;
                return ret;
            }
            return ret;
        }
    }
}

/*
 * Authenticates portal users and ends their sessions, returning results inside ServiceReturn
 * objects rather than throwing. Login picks LDAP or local checking from
 * PortalConfig.Config.UseLDAP. The LDAP path sends users the directory doesn't know to the local
 * check. On a directory success it makes sure a local account, role membership and person record
 * exist, so both paths end with the local account's numeric user ID. Logout deletes a user's
 * security token, found either from an account name or straight from a user ID, and every data
 * access goes through providers fetched by interface type from
 * oXPortalDatabaseProvider.DBProviders.
 */
using System;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Base;
using PortalBuilder.Model;
using ActiveDirectory;


namespace PortalBuilder.PortalServices {
    public class LoginService : AbstractService, ILoginService {
        public override void InitilizeService(ConfigCollection config) {
            base.InitilizeService(config);
        }

        #region ILoginService Members

        public LoginService() {
        }



        /// <summary>
        /// On success the returned Object is the local account's numeric user ID; on failure Sucess
        /// is false and Exception holds the cause from whichever step failed.
        /// </summary>
        public ServiceReturn<int> Login(string userName, string password) {
            if (PortalConfig.Config.UseLDAP)
                return LoginToLDAP(userName, password);
            else
                return LoginLocal(userName, password);
        }

        /// <summary>
        /// Resolves in three steps: account name to account, the account's UserID to its token,
        /// then the token string to a delete. It stops at the first step whose provider result has
        /// Sucess false and copies that step's Exception, so Object is true only when the delete
        /// succeeds.
        /// </summary>
        public ServiceReturn<bool> Logout(string accountName) {
            ISecurityToken sec = new SecurityToken();
            IUserAccount user = new UserAccount();
            ServiceReturn<bool> ret = new ServiceReturn<bool>();
            try {
                IDBTokenProvider tokenProvider = (IDBTokenProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBTokenProvider));
                IDBAccountProvider userProvider = (IDBAccountProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBAccountProvider));
                DBProviderReturn<IUserAccount> usRet = userProvider.GetUserAccount(accountName);
                if (usRet.Sucess) {
                    user = usRet.Object;
                    // GetTokenByUsername is given the account's numeric user ID, converted from
                    // the string UserID, not the account name.
                    DBProviderReturn<ISecurityToken> secRet = tokenProvider.GetTokenByUsername(Convert.ToInt32(user.UserID));
                    if (secRet.Sucess) {
                        sec = secRet.Object;
                        // Deletion is keyed by the token string, not by the user.
                        DBProviderReturn<bool> delRet = tokenProvider.Delete(sec.Token);
                        if (!delRet.Sucess) {
                            ret.Sucess = false;
                            ret.Exception = delRet.Exception;
                        } else {
                            ret.Object = true;
                            ret.Sucess = true;
                        }
                    } else {
                        ret.Sucess = false;
                        ret.Exception = secRet.Exception;
                    }
                } else {
                    ret.Sucess = false;
                    ret.Exception = usRet.Exception;
                }
                return ret;
            } catch (Exception ex) {
                ret.Sucess = false;
                ret.Exception = ex;
                return ret;
            }
        }

        /// <summary>
        /// Same token lookup and delete as the account-name overload, but it starts from a known
        /// user ID, so no account lookup is made.
        /// </summary>
        public ServiceReturn<bool> Logout(int userID) {
            ISecurityToken sec = new SecurityToken();
            ServiceReturn<bool> ret = new ServiceReturn<bool>();
            try {
                IDBTokenProvider tokenProvider = (IDBTokenProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBTokenProvider));
                DBProviderReturn<ISecurityToken> secRet = tokenProvider.GetTokenByUsername(userID);
                if (secRet.Sucess) {
                    sec = secRet.Object;
                    DBProviderReturn<bool> delRet = tokenProvider.Delete(sec.Token);
                    if (!delRet.Sucess) {
                        ret.Sucess = false;
                        ret.Exception = delRet.Exception;
                    } else {
                        ret.Object = true;
                        ret.Sucess = true;
                    }
                } else {
                    ret.Sucess = false;
                    ret.Exception = secRet.Exception;
                }
                return ret;
            } catch (Exception ex) {
                ret.Sucess = false;
                ret.Exception = ex;
                return ret;
            }
        }

        /// <summary>
        /// Succeeds only when the account exists and its stored Password equals the given password
        /// by exact, case-sensitive string comparison. The user ID comes from Convert.ToInt32 on
        /// the account's UserID string.
        /// </summary>
        private ServiceReturn<int> LoginLocal(string userName, string password) {
            IUserAccount user = new UserAccount();
            ServiceReturn<int> ret = new ServiceReturn<int>();
            try {
                IDBAccountProvider userProvider = (IDBAccountProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBAccountProvider));
                DBProviderReturn<IUserAccount> usRet = userProvider.GetUserAccount(userName);
                if (usRet.Sucess) {
                    user = usRet.Object;
                    if (user.Password == password) {
                        ret.Sucess = true;
                        ret.Object = Convert.ToInt32(user.UserID);
                    } else {
                        ret.Sucess = false;
                        // A mismatched password gives a plain Exception with a fixed message,
                        // while an unknown user gives whatever exception the account provider
                        // returned.
                        ret.Exception = new Exception("Password and username does not match");
                    }

                } else {
                    ret.Sucess = false;
                    ret.Exception = usRet.Exception;
                }
                return ret;
            } catch (Exception ex) {
                ret.Sucess = false;
                ret.Exception = ex;
                return ret;
            }
        }

        /// <summary>
        /// Maps the ADManager.Login result to three cases; any other result returns ret without any
        /// of its fields set here.
        /// </summary>
        private ServiceReturn<int> LoginToLDAP(string userName, string password) {
            ServiceReturn<int> ret = new ServiceReturn<int>();
            try {
                Utility.ADPassword = PortalConfig.Config.LDAPPassword;
                Utility.ADUser = PortalConfig.Config.LDAPUser;
                Utility.ADPath = "LDAP://" + PortalConfig.Config.LDAPServer;
                Utility.LoginResult res = ADManager.Login(userName, password);
                // A user unknown to the directory is checked against the local account table
                // instead, so local-only accounts can still log in while UseLDAP is on.
                if (res == Utility.LoginResult.LOGIN_USER_DOESNT_EXIST)
                    ret = LoginLocal(userName, password);
                else if (res == Utility.LoginResult.LOGIN_USER_ACCOUNT_INACTIVE) {
                    ret.Sucess = false;
                    ret.Exception = new Exception("LOGIN_USER_ACCOUNT_INACTIVE");
                } else if (res == Utility.LoginResult.LOGIN_OK) {
                    ret.Sucess = true;
                    // The directory login succeeded, so the AD profile is loaded and the local
                    // account is looked up by the same user name. The account counts as existing
                    // only when the lookup both succeeds and returns an object.
                    ADUser userAD = ADManager.Instance.LoadUser(userName);
                    IUserAccount userAccount = null;

                    IDBAccountProvider pr = (IDBAccountProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBAccountProvider));
                    DBProviderReturn<IUserAccount> usRet = pr.GetUserAccount(userName);
                    if (usRet.Sucess && usRet.Object != null)
                        userAccount = usRet.Object;

                    // On the first directory login for this name, a local account is created from
                    // ar.GetArhivskiBroj() and the AD user name, then added to the anonymous role.
                    if (userAccount == null) {
                        IDBArhivskiBroj ar = (IDBArhivskiBroj)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBArhivskiBroj));
                        userAccount = new UserAccount(ar.GetArhivskiBroj().ToString(), userAD.UserName);
                        pr.CreateAccount(userAccount);


                        //Dodaj ga u role anonymous
                        IDBRoleProvider pr2 = (IDBRoleProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBRoleProvider));
                        DBProviderReturn<IRole> roleRet = pr2.GetRole("Anonymous");
                        // Tries the role name "Anonymous" first and "Anonimous" only when that
                        // lookup returns no object; the Sucess test below applies to whichever
                        // lookup ran last.
                        if (roleRet.Object == null)
                            roleRet = pr2.GetRole("Anonimous");
                        if (roleRet.Sucess) {
                            RoleCollection c = new RoleCollection();
                            c.Add(roleRet.Object);
                            pr2.AddUserToRoles(c, userAccount);
                        }
                    } else
                        pr.UpdateAccount(userAccount);

                    // Person update
                    IPerson p = null;
                    // The person record is rebuilt from AD attributes on every successful
                    // directory login, so local edits to these fields are overwritten by the next
                    // login. Int32.Parse throws FormatException for a non-numeric UserID, and the
                    // catch below turns that into a failed result.
                    p = new Person();
                    p.Address = userAD.PostalAddress;
                    p.eMail = userAD.Email;
                    p.FirstName = userAD.FirstName;
                    p.LastName = userAD.LastName;
                    p.Title = userAD.Title;
                    p.UserAccountID = Int32.Parse(userAccount.UserID);

                    IDBPersonProvider pp1 = (IDBPersonProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBPersonProvider));
                    DBProviderReturn<IPerson> personRet = pp1.GetPerson(Int32.Parse(userAccount.UserID));
                    // Whether a person already exists for this user ID decides between update and
                    // create.
                    if (personRet.Sucess && personRet.Object != null)
                        pp1.UpdatePerson(p);
                    else
                        pp1.CreatePerson(p);

                    ret.Sucess = true;
                    // The ID returned is the local account's, the same kind of value LoginLocal
                    // returns.
                    ret.Object = Int32.Parse(userAccount.UserID);
                }
            } catch (Exception ex) {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            return ret;

        }
        #endregion



    }
}

/*
 * Login page for the portal. On the first request it fills the labels and the button with
 * translated strings. On a postback it checks the user name and password through the login
 * service, creates a security token, stores it in session under TOKEN and redirects to the start
 * page chosen for the user's roles. If login or token creation fails, the service's error message
 * is written to the response instead.
 */
namespace PortalBuilder.ASP
{
    using PortalBuilder.Base;
    using PortalBuilder.DatabaseProvider;
    using PortalBuilder.Model;
    using PortalBuilder.PortalServices;
    using PortalBuilder.Proxy;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI.WebControls;

    public class LoginPage : BasePage
    {
        public LoginPage()
            : base()
        {
        }

        protected override List<int> GetPagePerrmissions()
        {
            return null;
        }

        #region   Getter & Setter
        /// <summary>
        /// Each of these looks its control up by ID on every access. The cast fails if the control
        /// has another type, and the result is null when no control has that ID.
        /// </summary>
        protected TextBox txtUserName
        {
            get { return (TextBox)FindControl("txtUserName"); }
        }
        protected TextBox txtPassword
        {
            get { return (TextBox)FindControl("txtPassword"); }
        }
        protected Label lblPassword
        {
            get { return (Label)FindControl("lblPassword"); }
        }
        protected Label lblUserName
        {
            get { return (Label)FindControl("lblUserName"); }
        }
        protected Button btnLogin
        {
            get { return (Button)FindControl("btnLogin"); }
        }
        #endregion

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Any postback runs the login, not only a click on btnLogin.
            if (IsPostBack)
            {
                ILoginService ls = (ILoginService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(ILoginService));
                ServiceReturn<int> loginServiceReturn = ls.Login(txtUserName.Text, txtPassword.Text);
                if (loginServiceReturn.Sucess)
                {
                    ITokenService tks = (ITokenService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(ITokenService));
                    // The int returned by Login is passed to CreateToken together with the user
                    // name.
                    ServiceReturn<ISecurityToken> tokenSR = tks.CreateToken(loginServiceReturn.Object, txtUserName.Text);
                    if (tokenSR.Sucess)
                    {
                        SecurityToken token = new SecurityToken(tokenSR.Object);
                        token.UserName = this.txtUserName.Text;
                        HttpContext.Current.Session.Add("TOKEN", token);
                        
                        // Each link of the descriptor chain is checked in turn, so a missing part
                        // fails with a message that names it.
                        if (oXPortalProxy.Proxy.PortalDescriptor == null) throw new System.NullReferenceException("PortalDescriptor is null");
                        if (oXPortalProxy.Proxy.PortalDescriptor.Portal == null) throw new System.NullReferenceException("Portal is null");
                        if (oXPortalProxy.Proxy.PortalDescriptor.Portal.PageControlModel == null) throw new System.NullReferenceException("PageControlModel is null");
                        if (oXPortalProxy.Proxy.PortalDescriptor.Portal.PageControlModel.PortalStartupPage == null) throw new System.NullReferenceException("PortalStartupPage is null");

                        // The default target is the portal start page's UMID plus .umid, used when
                        // none of the user's roles has its own start page.
                        string umidURL = oXPortalProxy.Proxy.PortalDescriptor.Portal.PageControlModel.PortalStartupPage.UMID + ".umid";
                        Dictionary<int, PortalPage> rolesPage = oXPortalProxy.Proxy.PortalDescriptor.Portal.PageControlModel.RoleStartupPage;

                        #region 取出User的Roles，如果有role對應的Startup Page則選取為Login後的Startup Page。
                        IDBRoleProvider drp = (IDBRoleProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBRoleProvider));
                        DBProviderReturn<IRoleCollection> roleDPR = drp.GetRolesForUser(new UserAccount(token.UserID, token.UserName));
                        // A failed role lookup throws its exception, and by then the token is
                        // already in session.
                        if (roleDPR.Sucess)
                        {
                            // Roles are checked in the order the provider returns them, and each
                            // match overwrites umidURL, so the last matching role wins. For
                            // example, if roles 2 and then 5 both have start pages, the user goes
                            // to role 5's page.
                            foreach (IRole role in roleDPR.Object)
                                if (rolesPage.ContainsKey(role.ID))
                                    umidURL = rolesPage[role.ID].UMID + ".umid";
                        }
                        else throw roleDPR.Exception;
                        #endregion

                        // The path is relative to the application root, and passing true ends the
                        // request once the redirect is issued.
                        Response.Redirect("~/" + umidURL, true);
                    }
                    else
                    {
                        Response.Write(tokenSR.Exception.Message);
                    }
                }
                else
                {
                    Response.Write(loginServiceReturn.Exception.Message);
                }
            }
            else
            {
                lblPassword.Text = oXPortalMultiLang.Lang.GetString("STR_Password");
                lblUserName.Text = oXPortalMultiLang.Lang.GetString("STR_User_Name");
                btnLogin.Text = oXPortalMultiLang.Lang.GetString("STR_Login");
            }
        }
    }
}

/*
 * Handles the portal sign-in box. On a postback that carries a password, it signs the user in
 * through the login service and gets a token from the token service. It stores that token in the
 * session under "TOKEN" and in the login context, loads the person record, and saves a
 * role-dependent start page path under "APP_PAGE". On every other request it only fills the
 * captions with localized text. In OnPreRender it styles the labels from the layout's UserLogin
 * subframe and shows either the sign-in form or the account name with a logout link, depending on
 * the current security token.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.PortalRuntime;
using System.Drawing;
using System.Web;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.PortalServices;
using PortalBuilder.Proxy;
namespace PortalBuilder.ASP
{
    public class UserLogin : System.Web.UI.UserControl
    {
        public UserLogin()
        {
        }

        ~UserLogin()
        {

        }

        /// <summary>
        /// Each accessor looks its child up by ID on every call, and the cast expects the markup to
        /// hold a control of that ID and type.
        /// </summary>
        protected TextBox txtUserName
        {
            get
            {
                return (TextBox)this.FindControl("txtUserName");
            }
        }
        protected TextBox txtPassword
        {
            get
            {
                return (TextBox)this.FindControl("txtPassword");
            }
        }

        protected Label lblPassword
        {
            get
            {
                return (Label)this.FindControl("lblPassword");
            }
        }

        protected Label lblUserName
        {
            get
            {
                return (Label)this.FindControl("lblUserName");
            }
        }

        protected Button btnLogin
        {
            get
            {
                return (Button)this.FindControl("btnLogin");
            }
        }

        protected Label lblUserAccount
        {
            get
            {
                return (Label)this.FindControl("lblUserAccount");
            }
        }

        /// <summary>
        /// btnLogout is a Label, and OnPreRender puts raw anchor HTML into its Text.
        /// </summary>
        protected Label btnLogout
        {
            get
            {
                return (Label)this.FindControl("btnLogout");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // Sign-in is only tried on a postback with a non-empty password; a postback with an
            // empty password goes to the else branch and just resets the captions.
            if (this.IsPostBack && !string.IsNullOrEmpty(txtPassword.Text))
            {
                //login the portal
                ILoginService loginservice = (ILoginService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(ILoginService));

                // The integer in ret.Object is passed on as the first argument of CreateToken.
                ServiceReturn<int> ret = loginservice.Login(txtUserName.Text, txtPassword.Text);

                if (ret.Sucess)
                {
                    ITokenService tserice = (ITokenService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(ITokenService));

                    ServiceReturn<ISecurityToken> r = tserice.CreateToken(ret.Object, txtUserName.Text);
                    if (r.Sucess)
                    {
                        // The service token is wrapped in a SecurityToken, and its UserName is set
                        // to the name the user typed.
                        SecurityToken obj = new SecurityToken(r.Object);
                        obj.UserName = txtUserName.Text;
                        System.Web.HttpContext.Current.Session.Add("TOKEN", obj);

                        ILoginContext context = oXPortalProxy.Proxy.LoginContext;
                        context.Token = obj;
                        context.UserAccount = new UserAccount(obj.UserID, obj.UserName);

                        //now setup the startup page for user
                        //setup the startup user's person.
                        //first need person id. get upon the user information
                        IDBPersonProvider db = (IDBPersonProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBPersonProvider));
                        // Loading the person is optional: if there is no provider or the lookup
                        // fails, context.Person keeps its old value and sign-in goes on.
                        if (db != null)
                        {
                            // int.Parse throws FormatException if the token's UserID is not a
                            // whole number.
                            DBProviderReturn<IPerson> oRet = db.GetPerson(int.Parse(context.UserAccount.UserID));
                            if (oRet.Sucess)
                            {
                                context.Person = oRet.Object;
                            }
                        }

                        // Each link of the chain is checked on its own, so the exception names the
                        // part that is null.
                        if (oXPortalProxy.Proxy.PortalDescriptor == null)
                            throw new NullReferenceException("PortalDescriptor is null");
                        if (oXPortalProxy.Proxy.PortalDescriptor.Portal == null)
                            throw new NullReferenceException("Portal is null");
                        if (oXPortalProxy.Proxy.PortalDescriptor.Portal.PageControlModel == null)
                            throw new NullReferenceException("PageControlModel is null");
                        if (oXPortalProxy.Proxy.PortalDescriptor.Portal.PageControlModel.PortalStartupPage == null)
                            throw new NullReferenceException("PortalStartupPage is null");
                        // This is the default start page, used when none of the user's roles has
                        // an entry in the role map.
                        string startUmid = oXPortalProxy.Proxy.PortalDescriptor.Portal.PageControlModel.PortalStartupPage.UMID + ".umid";

                        Dictionary<int, PortalPage> rolestartmap = oXPortalProxy.Proxy.PortalDescriptor.Portal.PageControlModel.RoleStartupPage;
                        IDBRoleProvider rolepro = (IDBRoleProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBRoleProvider));

                        DBProviderReturn<IRoleCollection> rolesRet = rolepro.GetRolesForUser(new UserAccount(obj.UserID, obj.UserName));
                        if (rolesRet.Sucess)
                        {
                            // Roles are scanned in the order returned, and each mapped role
                            // overwrites startUmid, so the last match wins; if roles 2 and 5 are
                            // both mapped, role 5's page is used.
                            foreach (IRole r1 in rolesRet.Object)
                            {
                                if (rolestartmap.ContainsKey(r1.ID))
                                    startUmid = rolestartmap[r1.ID].UMID + ".umid";

                            }
                        }
                        else
                        {
                            // At this point the token is already in the session and login context,
                            // so this throw leaves the user signed in with no APP_PAGE set.
                            throw rolesRet.Exception;
                        }
                        
                        // The path is app-relative; a startup UMID of Home gives "~/Home.umid".
                        Session["APP_PAGE"] = "~/" + startUmid;

                    }
                    else
                    {
                        // The failure message is written straight into the response, and the form
                        // stays visible.
                        Response.Write(r.Exception.Message);
                    }

                }
                else
                {
                    Response.Write(ret.Exception.Message);
                }
            }
            else
            {
                // Also runs on the first load, not just on postbacks without a password.
                lblPassword.Text = oXPortalMultiLang.Lang.GetString("STR_Password");
                lblUserName.Text = oXPortalMultiLang.Lang.GetString("STR_User_Name");
                btnLogin.Text = oXPortalMultiLang.Lang.GetString("STR_Login");           
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // The styling below needs the layout to contain a UserLogin subframe, because info is
            // used without a null check.
            IPortalLayoutSubFrameInfo info = LayoutInfo;

            lblUserName.ForeColor = info.ForeColor;
            lblPassword.ForeColor = info.ForeColor;
            lblUserAccount.ForeColor = info.ForeColor;
            lblUserAccount.Font.Bold = info.InfoFont.Bold;
            lblUserAccount.Font.Italic = info.InfoFont.Italic;
            lblUserAccount.Font.Name = info.InfoFont.Name;
            // The size is cut to whole points, so 10.5pt becomes 10pt.
            lblUserAccount.Font.Size = FontUnit.Point((int)info.InfoFont.SizeInPoints);
            lblUserAccount.Font.Strikeout = info.InfoFont.Strikeout;
            lblUserAccount.Font.Underline = info.InfoFont.Underline;


            ITokenService tserice = (ITokenService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(ITokenService));

            // The token service is asked even when the token is null; the null check on the next
            // line decides the branch.
            ServiceReturn<bool> isAnonymousToken = tserice.IsAnonymousToken(oXPortalProxy.Proxy.SecurityToken);

            // The signed-in view is shown only for a non-null token that is not anonymous.
            if (oXPortalProxy.Proxy.SecurityToken != null && !isAnonymousToken.Object)
            {
                lblUserName.Visible = false;
                txtUserName.Visible = false;
                lblPassword.Visible = false;
                txtPassword.Visible = false;
                btnLogin.Visible = false;
                lblUserAccount.Visible = true;
                lblUserAccount.Text = oXPortalProxy.Proxy.SecurityToken.UserName;
                btnLogout.Visible = true;
                // The fore color is turned into an HTML color string so the logout link matches
                // the labels.
                WebColorConverter cvr = new WebColorConverter();
                string color = cvr.ConvertToString(info.ForeColor);
                string href = " <a style=\"color: " + color + " \" href=\"UserLogout.aspx\" >"
                    + oXPortalProxy.Proxy.Language.GetString("STR_LOGOUT") + "</a>";
                btnLogout.Text = href;

            }
            else
            {
                lblUserName.Visible = true;
                txtUserName.Visible = true;
                lblPassword.Visible = true;
                txtPassword.Visible = true;
                btnLogin.Visible = true;
                lblUserAccount.Visible = false;
                btnLogout.Visible = false;
            }
        }

        public override void RenderControl(HtmlTextWriter writer)
        {
            base.RenderControl(writer);
        }

        /// <summary>
        /// Returns the first UserLogin subframe, searching frames in order, or null if there is
        /// none. The inner break only leaves the subframe loop, so the null check after it stops
        /// the frame loop.
        /// </summary>
        protected IPortalLayoutSubFrameInfo LayoutInfo
        {
            get
            {
                IPortalLayoutSubFrameInfo info = null;
                foreach (IPortalLayoutFrame frame in oXPortalProxy.Proxy.Portal.LayoutModel.FrameCollection)
                {

                    if (frame is IPortalLayoutFrameInformation)
                    {
                        IPortalLayoutFrameInformation finfo = frame as IPortalLayoutFrameInformation;
                        foreach (IPortalLayoutSubFrameInfo sinfo in finfo.SubFrames)
                        {
                            if (sinfo.InfoType == SubFrameInfoType.User)
                            {
                                info = sinfo;
                                break;
                            }
                        }
                    }
                    if (info != null)
                    {
                        break;
                    }
                }
                return info;
            }
        }
    }
}

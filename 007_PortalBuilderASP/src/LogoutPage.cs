/*
 * Logout runs in OnLoad after the base load: with a current token, the login service is told
 * first, then session and context state are cleared, and the redirect always follows.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Helper;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;
using PortalBuilder.Proxy.garroRenProxy;


namespace PortalBuilder.ASP
{
	public class LogoutPage: BasePage
	{

		public LogoutPage()
		{
		}

		~LogoutPage()
		{
		}

		protected override List<int> GetPagePerrmissions()
		{
			return null;
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if(Proxy.SecurityToken != null)
			{
				var srv  = (ILoginService)Proxy.PortalServices.GetService(typeof(PortalBuilder.PortalServices.ILoginService));
				var tokensrv  = (ITokenService)Proxy.PortalServices.GetService(typeof(ITokenService));
				// Reads the user name from the token before the token is cleared below.
				srv.Logout(Proxy.SecurityToken.UserName);
				if (System.Web.HttpContext.Current.Session != null)
				{
					System.Web.HttpContext.Current.Session.Add("TOKEN", null);
				}
				Session["APP_PAGE"] = string.Empty;
				Proxy.LoginContext.Person = null;
				Proxy.LoginContext.Token = null;

				Proxy.LoginContext.Person = null;
			}
			// Runs even without a token; passing true ends the response here.
			Response.Redirect("~/Default.aspx", true);
		}
	}
}

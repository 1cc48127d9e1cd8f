/*
 * Logout runs in OnLoad after the base load: with a current token, the login service is told
 * first, then session and context state are cleared, and the redirect always follows.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;
using PortalBuilder.Proxy;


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
			if(oXPortalProxy.Proxy.SecurityToken != null)
			{
				var srv  = (ILoginService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(PortalBuilder.PortalServices.ILoginService));
				var tokensrv  = (ITokenService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(ITokenService));
				// Reads the user name from the token before the token is cleared below.
				srv.Logout(oXPortalProxy.Proxy.SecurityToken.UserName);
				if (System.Web.HttpContext.Current.Session != null)
				{
					System.Web.HttpContext.Current.Session.Add("TOKEN", null);
				}
				Session["APP_PAGE"] = string.Empty;
				oXPortalProxy.Proxy.LoginContext.Person = null;
				oXPortalProxy.Proxy.LoginContext.Token = null;

				oXPortalProxy.Proxy.LoginContext.Person = null;
			}
			// Runs even without a token; passing true ends the response here.
			Response.Redirect("~/Default.aspx", true);
		}
	}
}

/*
 * Hooks the portal runtime into the ASP.NET application lifecycle, forwarding application and
 * session events to PortalApplication and blocking direct requests to generated pages. Load and
 * Start are called from the constructor, from Init and from Application_Start; their own flags
 * make each call after the first successful one return at once.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using PortalBuilder.ASP;
using static PortalBuilder.PortalConfig;
using System.IO;

namespace PortalBuilder.ASP
{
public class GlobalEx : System.Web.HttpApplication
{
    public GlobalEx()
    {
        PortalApplication.Load();
    }
    public override void Init()
    {
        base.Init();
        PortalApplication.Start();
        ErrorHandlingHttpModule.EndResponse = true;
    }
    void Application_PostAcquireRequestState(Object sender, EventArgs e)
    {
        // Files generated into /pages/ may not be requested directly; they are served only while
        // the visitor's INTERNAL_PAGE session flag is true.
        if (Context.Request.Path.ToLower().Contains("/pages/"))
        {
            // A missing session or flag counts as false; a flag stored as anything other than a
            // bool throws on the cast.
            bool internalPage = Context.Session != null && Context.Session["INTERNAL_PAGE"] != null ? (bool) Context.Session["INTERNAL_PAGE"] : false;
            if (internalPage)
                return;
            Context.Response.Redirect("~/AccessDenyPage.aspx",true);
        }
        
    }
    void Application_Start(Object sender, EventArgs e)
    {
        PortalApplication.Load();
        PortalApplication.Start();
    }
    /// <summary>
    /// Clearing PortalApplication's flags here lets a later Load and Start run their full setup
    /// again.
    /// </summary>
    void Application_End(Object sender, EventArgs e)
    {
        PortalApplication.End();
        ErrorHandlingHttpModule.EndResponse = false;
    }
    void Application_Error(Object sender, EventArgs e)
    {
    }
    void Session_Start(Object sender, EventArgs e)
    {
        PortalApplication.SessionStart();
    }



    void Session_End(Object sender, EventArgs e)
    {
        PortalApplication.SessionEnd();
    }


}
}

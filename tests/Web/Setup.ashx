<%@ WebHandler Language="C#" Class="Setup" %>
using System;
using System.Reflection;
using System.Web;

// Test handler: runs the first start's page generation and database creation, which the
// application runs itself only behind a licence.
public class Setup : IHttpHandler
{
    public bool IsReusable { get { return false; } }

    public void ProcessRequest(HttpContext context)
    {
        Type application = typeof(PortalBuilder.ASP.GlobalEx).Assembly.GetType("PortalBuilder.ASP.PortalApplication");
        foreach (string step in new string[] { "CompilePages", "CreateDatabase" })
            application.GetMethod(step, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        PortalBuilder.PortalConfig.Config.NewPortal = false;
        PortalBuilder.PortalConfig.Config.Save();
        context.Response.Write("DONE");
    }
}

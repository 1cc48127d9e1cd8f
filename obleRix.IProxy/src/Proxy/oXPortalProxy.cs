using System.Web;
using PortalBuilder.PortalRuntime;
namespace PortalBuilder.Proxy
{
    /// <summary>
    /// Per-session access point to the running portal.
    /// </summary>
    public class oXPortalProxy
    {
        public static PortalBuilder.PortalRuntime.IPortalProxy Proxy
        {
            get
            {
                // Reads the session's static objects, so this needs a current request with session
                // state enabled; the result is null when no object is registered under
                // "oXPortalProxy" or it is not an IPortalProxy.
                // Mono's in-process session state keeps a session's static objects for its first
                // request only, so the proxy is kept among the session's items too.
                IPortalProxy proxy = HttpContext.Current.Session["oXPortalProxy"] as IPortalProxy;
                if (proxy == null)
                {
                    proxy = HttpContext.Current.Session.StaticObjects["oXPortalProxy"] as IPortalProxy;
                    HttpContext.Current.Session["oXPortalProxy"] = proxy;
                }
                return proxy;
            }
        }
        static IPortalProxy m_Proxy = null;
    }
    public class oXPortalProxyA
    {
        public static PortalBuilder.PortalRuntime.IPortalProxy Proxy
        {
            get
            {
                // Application-wide counterpart, shared by all sessions; null when "oXPortalProxyA"
                // is absent or of another type.
                return HttpContext.Current.Application.StaticObjects["oXPortalProxyA"] as IPortalProxy;
            }
        }
        static IPortalProxy m_Proxy = null;
    }
}

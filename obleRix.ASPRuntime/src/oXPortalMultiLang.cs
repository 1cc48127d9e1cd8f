/*
 * Exposes the portal proxy's language service through a static Lang property that reads the proxy
 * on each access.
 */
using System.Web;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;
using PortalBuilder.Proxy;



namespace PortalBuilder.ASP
{
    public  class oXPortalMultiLang
    {
        public static ILanguageService Lang
        {
            get { return oXPortalProxy.Proxy.Language; }
        }
        


        ILanguageService m_Language = null;
    }
}

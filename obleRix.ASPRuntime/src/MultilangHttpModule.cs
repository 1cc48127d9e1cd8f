/*
 * Switches the language of each Web Forms page before the page initializes. Init subscribes to the
 * application's PreRequestHandlerExecute event. When the request's handler is a Page, a PreInit
 * handler is attached to that page. There the language is read from the LangID query string, or
 * from the session if the query string has none. It is then loaded through the portal's language
 * manager and stored in session for later requests.
 */
namespace PortalBuilder.ASP
{
    using System;
    using System.Web;
    using System.Web.UI;
    using PortalBuilder.Base;
    using PortalBuilder.Proxy;

    public class MultilangHttpModule : IHttpModule
    {
        public MultilangHttpModule()
        {
        }

        public void Dispose()
        {
        }

        public void Init(HttpApplication context)
        {
            context.PreRequestHandlerExecute += new EventHandler(context_PreRequestHandlerExecute);
        }
        private void context_PreRequestHandlerExecute(Object sender, EventArgs e)
        {
            // 檢測被請求為 Page 類別
            HttpContext context = ((HttpApplication)sender).Context;
            // Handlers that are not a Page get no PreInit hook, so only pages take part in
            // language switching.
            if (context.Handler is Page)
            {
                ((Page)context.Handler).PreInit += new EventHandler(MultilangHttpModule_PreInit);
            }
        }

        /// <summary>
        /// Leaves the page in the current language when there is no license or no loaded portal.
        /// </summary>
        void MultilangHttpModule_PreInit(object sender, EventArgs e)
        {
            // Check the license.
            if (!LicenseModule.HasLicense) return;
            // Check whether the portal loaded.
            if (!PortalApplication.HasPortal) return;

            Page page = sender as Page;

            // First see the QueryString.
            string langID = string.Empty;
            langID = page.Request.QueryString["LangID"];
            // The query string wins over the session, so a LangID in the URL switches language
            // even when the session holds another value.
            if (string.IsNullOrEmpty(langID))
                // Then see the Session.
                langID = (string)page.Session["LANGUAGE_ID"];

            // Initialize the locale.
            if (oXPortalMultiLang.Lang.Language != null &&
                !string.IsNullOrEmpty(langID) &&
                langID != oXPortalMultiLang.Lang.Language.Name)
            {
                // Find the support name.
                foreach (ILanguage ln in oXPortalProxy.Proxy.LanguageManager.Languages)
                    if (ln.Name == langID || ln.DisplayName == langID)
                    {
                        // A language matches by Name or DisplayName but is always loaded by Name,
                        // and the session keeps the requested string as given, which may be the
                        // display name. The loop does not break, so if several languages match,
                        // the last one loaded stays active. With no match nothing is loaded or
                        // stored.
                        oXPortalMultiLang.Lang.Load(ln.Name);

                        // Support session.
                        page.Session["LANGUAGE_ID"] = langID;
                    }
            }
        }
    }
}

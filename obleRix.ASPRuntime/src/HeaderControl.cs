/*
 * Renders the portal header strip: an optional home-page link from the HOME_PAGE config entry, one
 * link per language that reloads the current path with LangID set, and the signed-in user's name,
 * followed by a horizontal rule. The current language is shown with a background colour, and the
 * language named Default is not listed.
 */
using System.Text;
using System.Web;
using System.Web.UI;

namespace PortalBuilder.ASP
{
    public class HeaderControl : System.Web.UI.WebControls.Panel
    {
        public HeaderControl()
            : base()
        {
            this.Height = System.Web.UI.WebControls.Unit.Pixel(18);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string path = HttpContext.Current.Request.Path;

            base.RenderContents(writer);
            if (PortalBuilder.PortalConfig.Config["HOME_PAGE"] != null)
            {
                string hp = PortalBuilder.PortalConfig.Config["HOME_PAGE"].ToString();
                if (!string.IsNullOrEmpty(hp))
                {
                    string homeScript = "<span><a runat=server href=\"" + hp + "  \">" +

                            oXPortalMultiLang.Lang.GetString("STR_Home_Page") +
                            "</a></span>";

                    writer.Write(homeScript);
                    writer.Write("  ");
                    writer.Write("  ");
                }
            }

            PortalBuilder.Base.ILanguageManager mgr = PortalBuilder.Proxy.oXPortalProxy.Proxy.LanguageManager;

            System.Collections.Specialized.NameValueCollection qs
                = HttpContext.Current.Request.QueryString;

            string existsQueries = "";

            // Every query key except LangID is kept, URL-encoded, as an &key=value suffix, so
            // switching language keeps the other parameters. For example,
            // /Pages/A.aspx?id=5&LangID=en gives /Pages/A.aspx?LangID=de&id=5 for language de.
            if (qs.HasKeys())
            {
                foreach (string key in qs.Keys)
                {
                    if (key == "LangID")
                        continue;

                    existsQueries += "&";

                    existsQueries += string.Format("{0}={1}", HttpUtility.UrlEncode(key), HttpUtility.UrlEncode(qs[key]));
                }
            }


            foreach (PortalBuilder.Base.Language lang in mgr.Languages)
            {
                if (lang.Name == "Default")
                    continue;

                string ck = "";

                // The highlight is compared by Name and applied only when a current language is
                // set.
                if (oXPortalMultiLang.Lang.Language != null)
                    if (lang.Name == oXPortalMultiLang.Lang.Language.Name)
                        ck = "style=\"background-color: #C1FA23\"";


                string langHref = path + "?LangID=" + HttpUtility.UrlEncode(lang.Name) + existsQueries;

                // The href is attribute-encoded, so the & separators appear as &amp; in the
                // markup.
                string langScript = "<span "+ck+" ><a runat=server href=\"" +
                         HttpUtility.HtmlAttributeEncode(langHref) + "\">" +
                        lang.DisplayName + "</a></span>";

                writer.Write(langScript);
                writer.Write("  ");
            }

            writer.Write("  ");
            // Nothing is written for the user when no token is present.
            if (TokenHttpModule.Token != null)
                writer.Write(TokenHttpModule.Token.UserName);

            writer.Write("<hr>");
        }


    }
}

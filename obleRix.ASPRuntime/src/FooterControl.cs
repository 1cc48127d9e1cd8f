/*
 * Renders a footer: a horizontal rule, then the organization's name and address, a link to its web
 * site and a mailto link, all read from the organization provider. Failures are shown in place: an
 * unsuccessful provider result or any exception is written into the footer as text. When no
 * provider is returned, only the rule appears.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.ASP
{
    using PortalBuilder.Proxy;
    using PortalBuilder.Model;
    using PortalBuilder.Base;
    using PortalBuilder.DatabaseProvider ;





    public class FooterControl : System.Web.UI.WebControls.WebControl
    {
        public FooterControl()
            : base()
        {

        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            writer.Write("<hr>");

            try
            {
                IDBOrganizationProvider provider = (IDBOrganizationProvider)PortalBuilder.Proxy.oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBOrganizationProvider));
                if (provider != null)
                {
                    PortalBuilder.Base.DBProviderReturn<IOrganization> result = provider.GetOrganization();
                    if (result.Sucess)
                    {
                        IOrganization model = result.Object;


                        writer.Write("<p align=\"center\" style=\"height=20;\" >");
                        // Text fields are HTML-encoded before writing, so markup in the stored
                        // values appears as literal text.
                        writer.WriteLine(HttpUtility.HtmlEncode(model.Name));
                        writer.Write(", ");
                        writer.WriteLine(HttpUtility.HtmlEncode(model.Address));
                        writer.Write("<p/>");
                        writer.Write("<p align=\"center\" style=\"height=20;\" >");
                        // WebSite and Email are HTML-encoded; a WebSite link with a scheme other
                        // than http or https is rendered with an empty href.
                        writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(SafeWebSite(model.WebSite)) + "\" target=\"_blank\" >");
                        writer.WriteLine(HttpUtility.HtmlEncode(model.WebSite));
                        writer.Write("</a>");
                        writer.Write("<p/>");

                        writer.Write("<p align=\"center\" style=\"height=20;\" >");
                        // Email is not passed through SafeWebSite. The mailto: prefix is fixed,
                        // and only attribute encoding is applied.
                        writer.Write("<a href=\"mailto:" + HttpUtility.HtmlAttributeEncode(model.Email) + "\" target=\"_blank\" >");
                        writer.WriteLine(HttpUtility.HtmlEncode(model.Email));
                        writer.Write("</a>");
                        writer.Write("<p/>");
                    }
                    else
                    {
                        writer.WriteLine(result.Exception.ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                writer.WriteLine(ex.ToString());

            }

        }

        private static string SafeWebSite(string url)
        {
            if (url == null) return string.Empty;
            System.Text.StringBuilder compact = new System.Text.StringBuilder();
            foreach (char c in url)
            {
                // Characters at or below space are dropped for the scheme check only, so "ht tp:x"
                // is checked as "http:x", while the original string is what gets returned.
                if (c > ' ') compact.Append(c);
            }
            string s = compact.ToString();
            int colon = s.IndexOf(':');
            int delim = s.IndexOfAny(new char[] { '/', '?', '#' });
            if (colon >= 0 && (delim < 0 || colon < delim))
            {
                string scheme = s.Substring(0, colon).ToLowerInvariant();
                if (scheme != "http" && scheme != "https") return string.Empty;
            }
            return url;
        }
    }
}

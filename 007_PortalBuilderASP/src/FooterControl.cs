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





    /// <summary>
    /// Footer that draws a rule and then the organization's name, address, web site and email from
    /// the database provider.
    /// </summary>
    public class FooterControl : System.Web.UI.WebControls.WebControl
    {
        public FooterControl()
            : base()
        {

        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Base content goes first, so the horizontal rule and details always follow it.
            base.RenderContents(writer);
            writer.Write("<hr>");

            try
            {
                // A missing provider renders only the rule with no details and no error text.
                IDBOrganizationProvider provider = (IDBOrganizationProvider)PortalBuilder.Proxy.oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBOrganizationProvider));
                if (provider != null)
                {
                    PortalBuilder.Base.DBProviderReturn<IOrganization> result = provider.GetOrganization();
                    // On failure the provider's exception text is written into the page instead of
                    // the details.
                    if (result.Sucess)
                    {
                        IOrganization model = result.Object;


                        writer.Write("<p align=\"center\" style=\"height=20;\" >");
                        writer.WriteLine(model.Name);
                        writer.Write(", ");
                        writer.WriteLine(model.Address);
                        writer.Write("<p/>");
                        writer.Write("<p align=\"center\" style=\"height=20;\" >");
                        // WebSite and Email are written into attributes and text exactly as
                        // stored, with no encoding.
                        writer.Write("<a href=\"" + model.WebSite + "\" target=\"_blank\" >");
                        writer.WriteLine(model.WebSite);
                        writer.Write("</a>");
                        writer.Write("<p/>");

                        writer.Write("<p align=\"center\" style=\"height=20;\" >");
                        writer.Write("<a href=\"mailto:" + model.Email + "\" target=\"_blank\" >");
                        writer.WriteLine(model.Email);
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
    }
}

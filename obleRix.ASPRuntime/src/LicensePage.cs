/*
 * Shows the machine key on every load and, on postback, redirects to the start page if
 * LicenseModule.SetVendorKey accepts the entered vendor number, otherwise shows an error.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.ASP;
namespace PortalBuilder.ASP
{
    public class LicensePage:Page
    {
        public LicensePage()
        {
            
        }
        ~LicensePage()
        {

        }
        /// <summary>
        /// Each control is looked up by ID on every access, and a missing control yields null.
        /// </summary>
        Label machineKey { get { return Page.FindControl("machineKey") as Label; } }
        TextBox vendorNo { get { return Page.FindControl("vendorNo") as TextBox; } }
        Label errorTxt { get { return Page.FindControl("errorTxt") as Label; } }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            machineKey.Text = LicenseModule.MachineKey;
            if (this.IsPostBack)
            {
                var vendor = vendorNo.Text;
                if (LicenseModule.SetVendorKey(vendor))
                    Response.Redirect("~/Default.aspx");
                else
                {
                    // Reached when SetVendorKey returns false, so the page renders again with the
                    // machine key still shown.
                    errorTxt.Text = "Invalid vendor number";
                }
            }
        }
    }
}

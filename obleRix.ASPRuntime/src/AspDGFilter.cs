/*
 * Hides the control and makes its background transparent once it loads, while keeping a filter
 * name and a data group in view state so both survive postbacks. Reading either value back yields
 * an empty string when nothing was stored.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspDGFilter : ASPPortalControl, IDGFilter
    {
        public AspDGFilter()
        {
        }
        ~AspDGFilter()
        { 
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This runs after base.OnLoad, so it overrides any colour or visibility set earlier,
            // and a hidden control renders no markup.
            this.BackColor = System.Drawing.Color.Transparent;
            this.Visible = false;
        }

        public DGFilterItemCollection Filter
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public string FilterName
        {
            get
            {
                // Unset or null entries read back as string.Empty, so callers never receive null.
                return this.ViewState["FilterName"] != null ? (string)this.ViewState["FilterName"] : string.Empty;
            }
            set
            {
                this.ViewState["FilterName"] =value;
            }
        }

        public string DataGroup
        {
            get 
            {
                // Uses the same empty-string fallback as FilterName, under its own view-state key.
                return this.ViewState["DataGroup"] != null ? (string)this.ViewState["DataGroup"] : string.Empty;
            }
            set
            {
                this.ViewState["DataGroup"] = value;
            }
        }
    }
}

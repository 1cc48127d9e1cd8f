/*
 * Renders a label whose text comes from its own Text or, when a string resource id is set, from
 * the multi-language lookup. The inner Label is built and styled in CreateChildControls but never
 * added to Controls. RenderContents draws it directly and then writes the base contents after it.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
 
using PortalBuilder.Base ;
using PortalBuilder.Proxy ;
using PortalBuilder.PortalServices ;
using PortalBuilder.DatabaseProvider ;

using PortalBuilder.Model ;
 
 

namespace PortalBuilder.ASP
{
    public class ASPLabelControl : ASPStaticControls, ILabel
    {
        private System.Web.UI.WebControls.Label m_Label =  null  ;

        public ASPLabelControl()
            : base()
        {
           
        }
        protected   override void   CreateChildControls()
        {
            Controls.Clear();
            base.CreateChildControls();
            // The label is created once and kept across repeated child-control creation, so only
            // its style and text are refreshed.
            if (m_Label == null) m_Label = new System.Web.UI.WebControls.Label();
            ApplyStyleToChildControl(m_Label); 
 
        }
        protected override void ApplyStyleToChildControl(System.Web.UI.WebControls.WebControl webControl)
        {
            base.ApplyStyleToChildControl(webControl);
            (webControl as System.Web.UI.WebControls.Label).Text = Text;
            ApplyBorderStyleToChildControl(webControl);

        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
           
            // A resource id overrides Text at render time, after styling has already copied Text
            // into the label.
            if (!string.IsNullOrEmpty(STR_ID))
            m_Label.Text =  oXPortalMultiLang.Lang.GetString(STR_ID);
            m_Label.RenderControl(writer);   
            base.RenderContents(writer); 
        }
 
    }
}

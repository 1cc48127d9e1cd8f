/*
 * Runtime button control that wraps a Button, registers it for postback with the transition,
 * copies its own style, border and text onto it, and renders it enabled only when the user has
 * permission.
 */
using System;
using System.Text;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using System.Web.UI;
using static PortalBuilder.ASP.oXPortalMultiLang;
namespace PortalBuilder.ASP
{
    public class AspButton : ASPActionControl,IButton,System.Web.UI.INamingContainer
    {
        Button m_Buton = null;
       

        public AspButton()
        {
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Whichever of OnInit or CreateChildControls runs first creates the inner button.
            if (m_Buton == null) m_Buton = new Button();
            m_Buton.Style.Add(System.Web.UI.HtmlTextWriterStyle.ZIndex, "0");
            RegisterPostbackEvent(m_Buton, Transition);
        }

        protected override void CreateChildControls()
        {
            // The inner button is never added to Controls; RenderContents renders it directly.
            this.Controls.Clear();
            if (m_Buton == null) m_Buton = new Button();

            ApplyStyleToChildControl(m_Buton);
            ApplyBorderStyleToChildControl(m_Buton);
            this.ChildControlsCreated = true;
        }

        protected override void ApplyStyleToChildControl(System.Web.UI.WebControls.WebControl webControl)
        {
            base.ApplyStyleToChildControl(webControl);
            (webControl as Button).Text = this.Text;

        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // When STR_ID is set, the localized string replaces the text copied in
            // ApplyStyleToChildControl.
            if(!string.IsNullOrEmpty(STR_ID))
              m_Buton.Text =Lang.GetString(STR_ID);

            // Without submit behavior the button renders as type "button" and posts back through
            // client script.
            m_Buton.UseSubmitBehavior = false;
            m_Buton.Enabled = HasPermission();
            m_Buton.RenderControl(writer);

            base.RenderContents(writer);
        }
    }
}

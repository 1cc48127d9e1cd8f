/*
 * A static horizontal line control that wraps a single LineControl child and applies the parent's
 * style and border to it. The other overrides only defer to the base class.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Drawing;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspStaticLine : ASPStaticControls, ILine
    {
        LineControl m_Line;
        Color m_LineColor = Color.Black;
        public AspStaticLine()
        {
        }
        ~AspStaticLine()
        { 
        }
        protected override void CreateChildControls()
        {
            // Clears earlier children so that repeated calls do not add the line twice.
            this.Controls.Clear();
            base.CreateChildControls();
            // The LineControl instance is reused across rebuilds and only created on the first
            // call.
            if (this.m_Line == null)
                this.m_Line = new LineControl();
            // Sets a 1pt font so that text metrics do not push the line's rendered height above
            // its styled size.
            this.m_Line.Font.Size = FontUnit.Point(1);
            this.Controls.Add(this.m_Line);
            this.ApplyStyleToChildControl(this.m_Line);
            this.ApplyBorderStyleToChildControl(this.m_Line);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
        }

        protected override void ApplyStyleToChildControl(WebControl webControl)
        {
            base.ApplyStyleToChildControl(webControl); 
        }
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }
    }
}

/*
 * Compiles a PortalPage model into a complete server page: a Page directive inheriting
 * BasePortalPage, then an HTML skeleton whose centered table holds header, form and footer rows.
 * Inside the form it writes an aspmodel:AspPage element that carries the page's colors, position,
 * size, font and border, with each contained control compiled inside it. Compaile drives the
 * sequence and stores the model in m_IBaseModel so WriteAttributes can read it. CompailControls
 * asks the shared factory for the compiler registered under each control's Type. WriteEndHTML
 * closes exactly what WriteBeginHTML leaves open, so the two must be changed together.
 */
using System;
using System.IO;
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;
using PortalBuilder.Proxy;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using PortalBuilder.ASP;



namespace PortalBuilder.ASP
{
    public class AspPageCompailer:ASPXModelCompailer
    {
        public AspPageCompailer()
        {
            
        }
         
        /// <summary>
        /// Key for the model type; the builder below reports the same string, which is how the
        /// factory pairs the two.
        /// </summary>
        public override string ModelType
        {
            get { return "PortalPage"; }
        }

        public override string ASPXTag
        {
            get { return "aspmodel:AspPage"; }
        }
       

        public override void WriteEndTag(ASPXWriter writer)
        {
            writer.WriteEndTag(ASPXTag);
        }

        /// <summary>
        /// The model must be a PortalPage, or page is null and the first member access in
        /// WritePageDirectives throws. m_IBaseModel is set first because WriteAttributes reads the
        /// model from it rather than from a parameter.
        /// </summary>
        public override void Compaile(ASPXWriter writer, IBaseModel model)
        {
            m_IBaseModel = model;
            PortalPage page = model as PortalPage;
            WritePageDirectives(writer, page);
            WriteBeginHTML(writer, page);
            // The begin tag is left open so the attributes can follow it; CompailControls writes
            // the closing '>'.
            WriteBeginTag(writer);
            WriteAttributes(writer);

            CompailControls(writer, page);

            // Closes the aspmodel:AspPage element inside the form, before WriteEndHTML closes the
            // form and the layout table.
            WriteEndTag(writer);

            WriteEndHTML(writer, page);
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
            // Base attributes come before the page's own.
            base.WriteAttributes(writer);

            PortalPage page = m_IBaseModel as PortalPage;

            // WebColorConverter writes a named color as its name and any other color as #RRGGBB.
            WebColorConverter conv = new WebColorConverter();

            writer.WriteAttribute("BackColor", conv.ConvertToString(page.BackColor));
            writer.WriteAttribute("X", page.X.ToString());
            writer.WriteAttribute("Y", page.Y.ToString());
            writer.WriteAttribute("Width", page.Width.ToString());
            writer.WriteAttribute("Height", page.Height.ToString());

            writer.WriteAttribute("ForeColor", conv.ConvertToString(page.ForeColor));

            writer.WriteAttribute("Font-Bold", page.TextFont.Bold.ToString());
            writer.WriteAttribute("Font-Names", page.TextFont.Name);
            writer.WriteAttribute("Font-Italic", page.TextFont.Italic.ToString());
            // The font gives no overline value, so it is always written as false.
            writer.WriteAttribute("Font-Overline", "false");
            // The cast truncates the point size, so 10.5 points becomes Unit.Point(10) and is
            // written as "10pt".
            writer.WriteAttribute("Font-Size", Unit.Point((int)page.TextFont.SizeInPoints).ToString());
            writer.WriteAttribute("Font-Strikeout", page.TextFont.Strikeout.ToString());
            writer.WriteAttribute("Font-Underline", page.TextFont.Underline.ToString());

            writer.WriteAttribute("BorderColor", conv.ConvertToString(page.BorderColor));
            writer.WriteAttribute("BorderStyle", page.BorderStyle.ToString());
            writer.WriteAttribute("BorderWidth", page.BorderWidth.ToString());
        }

        protected virtual void WritePageDirectives(ASPXWriter writer, PortalPage aspPage)
        {
            // WriteBeginTag writes '<' plus the name, giving "<%@ Page"; the attributes and the
            // manual " %>" complete the directive, as in <%@ Page Language="C#"
            // AutoEventWireup="true" Inherits="PortalBuilder.ASP.BasePortalPage" %>.
            writer.WriteBeginTag("%@ Page");
            writer.WriteAttribute("Language", "C#");
            writer.WriteAttribute("AutoEventWireup", "true");
            writer.WriteAttribute("Inherits", "PortalBuilder.ASP.BasePortalPage");
            writer.Write(" %");
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteLine();
            
        }

        /// <summary>
        /// Writes the opening skeleton up to an open form: HTML, a server-side HEAD titled with
        /// PageName, body, a centered pageTable as wide as the page, an empty headerRow, and a
        /// formRow whose cell is left open.
        /// </summary>
        protected virtual void WriteBeginHTML(ASPXWriter writer, PortalPage aspPage)
        {
            writer.WriteBeginTag("HTML");
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteLine();

            writer.WriteBeginTag("HEAD");
            writer.WriteAttribute("runat", "server");
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteLine();
            writer.WriteBeginTag("TITLE");
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.Write(aspPage.PageName);
            writer.WriteEndTag("TITLE");
            writer.WriteLine();
           
            writer.WriteEndTag("HEAD");
            writer.WriteLine();
            
            writer.WriteBeginTag("body");
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteLine();

            writer.WriteBeginTag("table");
            writer.WriteAttribute("runat", "server");
            writer.WriteAttribute("ID", "pageTable");
            // Width is inserted in its string form, and the height grows with the content.
            string attr = string.Format("  style=\"width:{0}; height:auto \" align=\"center\" ", aspPage.Width);
            writer.Write(attr);

            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteLine();

            writer.WriteBeginTag("tr");
            writer.WriteAttribute("ID", "headerRow");
            writer.WriteAttribute("runat", "server");
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteLine();

            // The header row gets one empty cell; runat=server and a fixed ID make the row
            // reachable from server code.
            writer.Write("<td></td>");
            writer.WriteEndTag("tr");
            writer.WriteLine();

            writer.WriteBeginTag("tr");
            writer.WriteAttribute("ID", "formRow");
            writer.WriteAttribute("runat", "server");
            writer.Write(HtmlTextWriter.TagRightChar);
            // The cell is opened but not closed; WriteEndHTML writes the matching </td>.
            writer.Write("<td>");
            writer.WriteLine();

            writer.WriteBeginTag("form");
            // The form ID is prefixed, so PageName "Home" gives "FrmHome".
            writer.WriteAttribute("ID", "Frm" + aspPage.PageName);
            writer.WriteAttribute("runat", "server");
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteLine();
        }

        /// <summary>
        /// Closes the form, the formRow cell and the formRow in reverse order, adds a footerRow
        /// with one empty cell, then closes the table, body and HTML.
        /// </summary>
        protected virtual void WriteEndHTML(ASPXWriter writer, PortalPage aspPage)
        {
            writer.WriteEndTag("form");
            writer.Write("</td>");
            writer.WriteLine();

            writer.WriteEndTag("tr");
            writer.WriteLine();

            writer.WriteBeginTag("tr");
            writer.WriteAttribute("ID", "footerRow");
            writer.WriteAttribute("runat", "server");
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteLine();

            writer.Write("<td></td>");
            writer.WriteEndTag("tr");
            writer.WriteLine();

            writer.WriteEndTag("table");
            writer.WriteLine();

            writer.WriteEndTag("body");
            writer.WriteEndTag("HTML");
        }

        /// <summary>
        /// Closes the page element's begin tag before any child markup, then compiles every control
        /// in turn, each surrounded by line breaks.
        /// </summary>
        protected virtual void CompailControls(ASPXWriter writer, PortalPage portalPage)
        {
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteLine();
             // Works on a copy of the control list and keeps the page's own order.
             List<IPortalControl> sortControlList=new List<IPortalControl>(portalPage.PortalControls);

            ASPXModelCompailer compailer;
            foreach (IBaseModel model in sortControlList)
            {
                writer.WriteLine();
                // The factory picks the compiler by the control's Type string, the same string
                // each builder reports as ModelType.
                compailer = oXFactory<ASPXModelCompailer, ASPXModelCompailerBuider>.
                    Factory.Create(model.Type);
                compailer.Compaile(writer, model);
                writer.WriteLine();
            }
        }

    }


    /// <summary>
    /// Pairs the "PortalPage" model type with a new AspPageCompailer on each request.
    /// </summary>
    public class AspPageCompailerBuider : ASPXModelCompailerBuider
    {
        public AspPageCompailerBuider()
        {

        }

        protected override string ModelType
        {
            get { return "PortalPage"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspPageCompailer();
        }

        /// <summary>
        /// Constructor values are ignored.
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }

    }



    class SortControlByTop : IComparer<IPortalControl>
    {
        #region IComparer<IPortalControl> 成员

        public int Compare(IPortalControl x, IPortalControl y)
        {
            int result= x.Y.CompareTo(y.Y);
           
            return result;
        }

        #endregion
    }
}

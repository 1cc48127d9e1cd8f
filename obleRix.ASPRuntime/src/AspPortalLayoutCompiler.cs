/*
 * Turns a portal layout model into a complete ASPX page. It writes a Page directive inheriting
 * PortalBuilder.ASP.BasePage, then the HTML head and body with a centred server-side table sized
 * and styled from the layout, then a server form, then each compiled frame, and finally the
 * closing tags. Compaile fixes this order. WriteBeginHTML leaves the html, body, table, tr, td and
 * form elements open, and WriteEndHTML closes them in reverse, so overrides of either method must
 * stay paired. ASPXTag returns an empty string, and Compaile writes no tag of its own.
 */
using Factory = PortalBuilder.Base.Factory;
using System;

using PortalBuilder.Base.Factory;

using PortalBuilder.Model;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace PortalBuilder.ASP
{
    public class AspPortalLayoutCompiler : ASPXModelCompailer
    {
        public AspPortalLayoutCompiler():base()
		{

		}
        ~AspPortalLayoutCompiler()
        {

        }
		public override string ASPXTag
		{
			get
			{
				return "";
			}
		}

		public override string ModelType
		{
			get
			{
				return typeof(PortalLayout).Name;
			}
		}
        #region ASPXModelCompailer 成员

        public override void Compaile(ASPXWriter writer, IBaseModel model)
        {
            IPortalLayout portalLayout = model as IPortalLayout;

            this.WritePageDirectives(writer, portalLayout);
            this.WriteBeginHTML(writer, portalLayout);
            this.CopmilePortalLayoutFrames(writer, portalLayout);
            this.WriteEndHTML(writer, portalLayout);
        }

        /// <summary>
        /// Frames are compiled in FrameCollection order, each by the compiler the factory returns
        /// for the frame's Type. The writer is flushed before the loop and after every frame.
        /// </summary>
        protected virtual void CopmilePortalLayoutFrames(ASPXWriter writer, IPortalLayout portalLayout)
        {

            writer.WriteLine();
            writer.Flush();
            foreach (IPortalLayoutFrame frameModel in portalLayout.FrameCollection)
            {
                ASPXModelCompailer compailer = Factory.oXFactory<ASPXModelCompailer
    ,  ASPXModelCompailerBuider>.Factory.Create(frameModel.Type);
                compailer.Compaile(writer, frameModel);
                writer.Flush();
            }
            writer.WriteLine();
               
        }
        protected virtual void WritePageDirectives(ASPXWriter writer, IPortalLayout portalLayout)
        {

            writer.WriteBeginTag("%@Page");
            writer.WriteAttribute("Language","C#");
            writer.WriteAttribute("AutoEventWireup", "true");
            writer.WriteAttribute("Inherits", "PortalBuilder.ASP.BasePage");
            writer.Write(" %"); writer.Write('>');
            writer.WriteLine();
        }
        protected virtual void WriteBeginHTML(ASPXWriter writer,IPortalLayout portalLayout)
        {
            writer.WriteBeginTag("HTML");
            writer.Write('>');
            writer.WriteLine();

            writer.WriteBeginTag("HEAD");
            writer.WriteAttribute("runat", "server");
            writer.Write('>');
            writer.WriteLine();

            writer.WriteBeginTag("TITLE");
            writer.Write('>');
            writer.WriteEndTag("TITLE");
            writer.WriteLine();

            writer.WriteEndTag("HEAD"); writer.WriteLine();
            writer.WriteBeginTag("body");

            writer.Write('>');
            writer.WriteLine();
            writer.WriteBeginTag("table");
            writer.WriteAttribute("runat", "server");
            writer.WriteAttribute("ID", "layoutTable");
            writer.WriteAttribute("align", "center");
            // The style attribute is assembled by hand. This line opens the quote, each
            // WriteStyleAttribute appends a "name:value;" pair, and the closing quote is written
            // further down. A layout of 800 by 600 gives
            // width:800px;height:600px;position:relative; followed by the background rules.
            writer.Write(" style=\"");
            writer.WriteStyleAttribute("width", string.Format("{0}px",portalLayout.LayoutSize.Width));
            writer.WriteStyleAttribute("height", string.Format("{0}px",portalLayout.LayoutSize.Height));
            writer.WriteStyleAttribute("position", "relative");
            WebColorConverter colorConverter = new WebColorConverter();
            writer.WriteStyleAttribute("background-color",colorConverter.ConvertToString(  portalLayout.BackgroundColor));
            if (!string.IsNullOrEmpty(portalLayout.BackgroundImagePath))
            {
                // The background image path is relative and built from the configured portal name.
                // A portal named Main with the image bg.png gives
                // url(Portal/Main/Images/Layout/bg.png).
                string _bkImage = "Portal/" + PortalConfig.Config.PortalName + "/Images/Layout/" + portalLayout.BackgroundImagePath;

                writer.WriteStyleAttribute("background-image", "url(" + _bkImage + ")");
            }
            // Only Center and Tile add a rule; any other layout value adds nothing to the style.
            switch (portalLayout.BackImageLayout)
            {
                case BackgroundImageLayoutEnum.Center:
                writer.WriteStyleAttribute("background-position", "center center");
                    break;
                case BackgroundImageLayoutEnum.Tile:
                    writer.WriteStyleAttribute("background-repeat", "repeat");
                    break;
                default:
                    break;
            }
            
            writer.Write(" \" ");
            writer.Write('>');
            writer.WriteLine();
            // The row and cell are written as raw text. WriteEndHTML closes them with a matching
            // raw "</td></tr>".
            writer.Write( "<tr><td>");
            writer.WriteLine();
            writer.WriteBeginTag("form");
            writer.WriteAttribute("ID", "form1");
            writer.WriteAttribute("runat", "server");
            writer.Write('>');
            writer.WriteLine();
        }

        /// <summary>
        /// Closes the elements in the reverse of the order WriteBeginHTML opened them: form, then
        /// td and tr, then table, body and HTML.
        /// </summary>
        protected virtual void WriteEndHTML(ASPXWriter writer, IPortalLayout portalLayout)
        {
            writer.WriteEndTag("form");
            writer.Write("</td></tr>"); 
            writer.WriteEndTag("table");
            writer.WriteLine();
            writer.WriteEndTag("body");
            writer.WriteEndTag("HTML");
        }




        #endregion
    }
}

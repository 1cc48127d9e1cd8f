/*
 * Base compiler that writes a layout frame model as a single server tag in generated ASPX.
 * Compaile keeps the model, then writes the begin tag and the attributes. Next comes an inline
 * style attribute filled by WriteStyleAttributes, and last the end tag; subclasses pick the tag
 * and add attributes. The style gives absolute pixel position and size, the background color, and
 * an optional background image under the portal's image folder.
 */
using System;
using PortalBuilder.Model;
using System.Web.UI;

namespace PortalBuilder.ASP
{
    public abstract class LayoutFrameCompiler:ASPXModelCompailer
    {
        public LayoutFrameCompiler()
            : base()
        {
            
        }
        
        ~LayoutFrameCompiler()
        {
            
        }

        public override void Compaile(ASPXWriter writer, IBaseModel model)
        {
            // Must be stored before WriteAttributes, which reads ModelName from it.
            m_IBaseModel = model;
            WriteBeginTag(writer);
            WriteAttributes(writer);

            // The style attribute is opened and closed here, so WriteStyleAttributes writes only
            // declarations. The model must be an IPortalLayoutFrame, because the cast gives null
            // otherwise and the style code reads its members.
            writer.Write(" style=\"");
            WriteStyleAttributes(writer, model as IPortalLayoutFrame);
            writer.Write(" \"");

            WriteEndTag(writer);
        }

        public override void  WriteAttributes(ASPXWriter writer)
        {
            // Spaces become underscores only in the ID, so "Main Frame" gives ID "Main_Frame"
            // while the ModelName attribute keeps "Main Frame"; both values are
            // HTML-attribute-encoded.
            writer.WriteAttribute("ID", System.Web.HttpUtility.HtmlAttributeEncode(m_IBaseModel.ModelName.Replace(" ","_")));
            writer.WriteAttribute("runat", "server");
            writer.WriteAttribute("ModelName", System.Web.HttpUtility.HtmlAttributeEncode(m_IBaseModel.ModelName));	        
        }

        public virtual void WriteStyleAttributes(ASPXWriter writer, IPortalLayoutFrame layoutFrame)
        {

            writer.WriteStyleAttribute("left", string.Format("{0}px",layoutFrame.FramePosition.X));
            writer.WriteStyleAttribute("top", string.Format("{0}px", layoutFrame.FramePosition.Y));
            writer.WriteStyleAttribute("width", string.Format("{0}px", layoutFrame.FrameSize.Width));
            writer.WriteStyleAttribute("height", string.Format("{0}px", layoutFrame.FrameSize.Height));
            writer.WriteStyleAttribute("position", "absolute");

            string color = "";

            System.Web.UI.WebControls.WebColorConverter converter = new  System.Web.UI.WebControls.WebColorConverter();

            // The converter gives a web color string such as "#1A2B3C"; for a known color the next
            // step replaces it with the KnownColor name, e.g. "Red".
            color = converter.ConvertToString(layoutFrame.BackgroundColor);

            if (layoutFrame.BackgroundColor.IsKnownColor)
                color = layoutFrame.BackgroundColor.ToKnownColor().ToString();
            
            writer.WriteStyleAttribute("background-color", color);

            string url;

            if (!string.IsNullOrEmpty(layoutFrame.BackgroundImagePath))
            {
                // Builds a relative path, e.g. portal "Sales" with image "bg.png" gives
                // "Portal/Sales/Images/Layout/bg.png".
                url = "Portal/" + PortalConfig.Config.PortalName + "/Images/Layout/" + layoutFrame.BackgroundImagePath;
                writer.WriteStyleAttribute("background-image", "url(" + url + ")");
            }
            // Only Center and Tile add a declaration; other layout values add nothing, and the
            // switch runs whether or not an image was set.
            switch (layoutFrame.BackImageLayout)
            {
                case BackgroundImageLayoutEnum.Center:
                    writer.WriteStyleAttribute("background-position", "center center");
                    break;
                    case BackgroundImageLayoutEnum.Tile:
                    writer.WriteStyleAttribute("background-repeat", "repeat");
                    break;
            }
        }
    }




   
}

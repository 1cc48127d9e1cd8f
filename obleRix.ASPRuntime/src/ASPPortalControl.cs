/*
 * Renders a portal control as a div whose CSS position, left, top, width and height come from this
 * class's own properties rather than from the WebControl ones. Most properties follow one pattern:
 * the getter returns the ViewState entry when present, otherwise a protected field initialised
 * below, and the setter writes ViewState (some setters also update the field). Subclasses add
 * child web controls and call ApplyStyleToChildControl and ApplyBorderStyleToChildControl to copy
 * this control's size, colors, font, enabled and visible state and border onto each child. The
 * child is pinned at relative offset 0,0 inside the div.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.Design;
using System.Drawing;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// INamingContainer gives child controls that subclasses add client IDs prefixed with this
    /// control's ID, so two instances on one page do not clash.
    /// </summary>
    public class ASPPortalControl :Panel, IPortalControl, System.Web.UI.INamingContainer
    {
        /// <summary>
        /// Holds the same FontInfo object as the Panel, taken in the constructor, so writes through
        /// it change the Panel's font.
        /// </summary>
        protected FontInfo m_FontInfo;
        /// <summary>
        /// A System.Drawing font reached only through TextFont in this class; child styling copies
        /// the FontInfo instead, not this.
        /// </summary>
        protected Font m_Font = new Font("Verdana", 8);
        /// <summary>
        /// Written as the CSS position value by its enum name, so absolute renders as
        /// "position:absolute".
        /// </summary>
        protected PositionTypeEnum m_PositionType = PositionTypeEnum.absolute;
        /// <summary>
        /// Fallbacks for the X and Y getters; a ViewState entry, once set, takes precedence over
        /// these fields.
        /// </summary>
        protected int m_X = 50;
        protected int m_Y = 50;
        /// <summary>
        /// The int converts implicitly to a pixel Unit, so the default width and height render as
        /// 50px.
        /// </summary>
        protected Unit m_Width = 50;
        protected Unit m_Height = 50;
        protected string m_Text = "";
        protected bool m_Visible = true;
        protected bool m_Enabled = true;
        protected CssStyleCollection m_ControlStyle = null;
        /// <summary>
        /// Color.Empty means "not set"; these fields are the getter fallbacks for ForeColor and
        /// BorderColor.
        /// </summary>
        protected Color m_BackColor = Color.Empty;
        protected Color m_ForeColor = Color.Empty;
        protected BorderStyle m_BorderStyle = BorderStyle.NotSet;
        /// <summary>
        /// Fallback returned by BorderWidth when ViewState has no "m_BorderWidth" entry.
        /// </summary>
        protected Unit m_BorederWidth = Unit.Empty;
        protected Color m_BorderColor = Color.Empty;


        public ASPPortalControl()
        {
            // Keeps the Panel's own FontInfo, which Font returns and its setter copies into.
            m_FontInfo = base.Font;
            // Storing 0 in ViewState makes ZOrder read 0 rather than its getter fallback of 1.
            ZOrder = 0;
        }

        /// <summary>
        /// Makes the outer element a div, which AddAttributesToRender then positions.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Div;
            }
        }

         /// <summary>
         /// Uses the hiding X, Y, Width and Height properties of this class, not WebControl's; e.g.
         /// X=50, Y=20 and a 100-pixel Width give "left:50px;top:20px;width:100px". Width and
         /// Height go through Unit.ToString, so a percentage Unit renders as "50%".
         /// </summary>
         protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute(HtmlTextWriterStyle.Position, m_PositionType.ToString());
            writer.AddStyleAttribute(HtmlTextWriterStyle.Left, string.Format("{0}px", X));
            writer.AddStyleAttribute(HtmlTextWriterStyle.Top, string.Format("{0}px", Y));
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, string.Format("{0}", Width));
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, string.Format("{0}", Height));
            
            
            // Runs after the position styles so the base adds ID, class, BackColor and the Style
            // collection as well.
            base.AddAttributesToRender(writer);
        }


        /// <summary>
        /// A null child is ignored. The child takes this control's Width and Height rather than its
        /// own, and is placed at relative 0,0 with z-index 0 so it starts at the div's top-left
        /// corner.
        /// </summary>
        protected virtual void ApplyStyleToChildControl(WebControl webControl)
        {
            if (webControl != null)
            {
                webControl.Height = Height;
                webControl.Width = Width;
                webControl.BackColor = BackColor;
                webControl.ForeColor = ForeColor;

                // Copies from the Panel's font, which also receives values set through the hidden
                // Font property below.
                webControl.Font.CopyFrom(base.Font);
                webControl.Enabled = Enabled;
                webControl.Visible = Visible;
                webControl.Style.Add(HtmlTextWriterStyle.Position, "relative");
                webControl.Style.Add(HtmlTextWriterStyle.Left, Unit.Pixel(0).ToString());
                webControl.Style.Add(HtmlTextWriterStyle.Top, Unit.Pixel(0).ToString());
                webControl.Style.Add(HtmlTextWriterStyle.ZIndex, "0");
            }
        }

        /// <summary>
        /// Kept apart from ApplyStyleToChildControl so a subclass can choose whether its child gets
        /// the border; values come from the ViewState-backed border properties.
        /// </summary>
        protected virtual void ApplyBorderStyleToChildControl(WebControl webControl)
        {
            if (webControl != null)
            {
                webControl.BorderColor = BorderColor;
                webControl.BorderStyle = BorderStyle;
                webControl.BorderWidth = BorderWidth;
            }
        }


        
        #region IPortalControl 成员

        /// <summary>
        /// Stored only in ViewState; reads as an empty string until set.
        /// </summary>
        public string ModelName
        {
            get 
            {
                if (ViewState["ModelName"] != null)
                    return (string)ViewState["ModelName"];
                return string.Empty;
            }
            set 
            {
                ViewState["ModelName"] = value;
            }
        }

        public string UMID
        {
            get 
            {
                if (ViewState["UMID"] != null)
                    return (string)ViewState["UMID"];
                return string.Empty;
            }
            set
            {
                ViewState["UMID"] = value;
            }
        }

        /// <summary>
        /// Reads as an empty string in all cases; assigned values are discarded.
        /// </summary>
        public string Type
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Hides WebControl.Width, so setting this does not change the base Width. The ViewState
        /// entry wins over m_Width whenever present, including after ViewState is restored on
        /// postback.
        /// </summary>
        public Unit Width
        {
            get
            {
                if (ViewState["m_Width"] != null)
                    return (Unit)ViewState["m_Width"];
                return m_Width;
            }
            set
            {
                m_Width = value;
                ViewState["m_Width"] = value;
            }
        }

        public Unit Height
        {
            get
            {
                if (ViewState["m_Height"] != null)
                    return (Unit)ViewState["m_Height"];
                return m_Height;
            }
            set
            {
                m_Height = value;
                ViewState["m_Height"] = value;
            }
        }

        /// <summary>
        /// The ViewState entry is unboxed as int, so only int values may be stored under "Y"
        /// (likewise "X" and "ZOrder").
        /// </summary>
        public int Y
        {
            get
            {
                if (ViewState["Y"] != null)
                    return (int)ViewState["Y"];
                return m_Y;
            }
            set
            {
                m_Y = value;
                ViewState["Y"] = value;
            }
        }

        public int X
        {
            get
            {
                if (ViewState["X"] != null)
                    return (int)ViewState["X"];
                return m_X;
            }
            set
            {
                m_X = value;
                ViewState["X"] = value;
            }
        }

        /// <summary>
        /// Falls back to 1 when unset, though the constructor stores 0.
        /// </summary>
        public int ZOrder
        {
            get
            {
                if (ViewState["ZOrder"] != null)
                    return (int)ViewState["ZOrder"];
                return 1;
            }
            set
            {
                  ViewState["ZOrder"] = value;
            }
        }   
     

        /// <summary>
        /// Virtual so a subclass can redirect it; AspViewText routes it to its text box.
        /// </summary>
        public virtual string Text
        {
            get
            {
                if (ViewState["Text"] != null)
                    return (string)ViewState["Text"];
                return m_Text;
            }
            set
            {
                m_Text = value;
                ViewState["Text"] = m_Text;
            }
        }

        /// <summary>
        /// Hides Control.Visible. The value is stored in ViewState and passed to the child by
        /// ApplyStyleToChildControl, while the base visibility that decides whether this div
        /// renders is left unchanged.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (ViewState["m_Visible"] != null)
                    return (bool)ViewState["m_Visible"];
                return m_Visible;
            }
            set
            {
                ViewState["m_Visible"] = value;
                m_Visible = value;
            }
        }

        /// <summary>
        /// Hides WebControl.Enabled in the same way: the value reaches the child control, not the
        /// base property.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (ViewState["m_Enabled"] != null)
                    return (bool)ViewState["m_Enabled"];
                return m_Enabled;
            }
            set
            {
                ViewState["m_Enabled"] = value;
                m_Enabled = value;
            }
        }

        /// <summary>
        /// Returns the Panel's live Style collection, which base.AddAttributesToRender writes out;
        /// the setter ignores its value.
        /// </summary>
        public System.Web.UI.CssStyleCollection ControlStyle
        {
            get
            {
                return this.Style;
            }
            set
            {
            }
        }

        /// <summary>
        /// One static key shared by all instances; each instance keeps its own handlers in its
        /// Events list under this key.
        /// </summary>
        protected static readonly object OnClickEventKey = new object();

        /// <summary>
        /// A subclass raises the event by reading Events[OnClickEventKey] as an EventHandler and
        /// invoking it.
        /// </summary>
        public event EventHandler OnClick
        {
            add { Events.AddHandler(OnClickEventKey, value); }
            remove { Events.RemoveHandler(OnClickEventKey, value); }
        }

        #endregion

        /// <summary>
        /// Unlike the other color properties, this delegates to WebControl.BackColor, which the
        /// base render writes as background-color.
        /// </summary>
        public virtual  Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        /// <summary>
        /// The setter writes only ViewState; m_ForeColor is used only as the unset fallback.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                if (ViewState["m_ForeColor"] != null)
                    return (Color)ViewState["m_ForeColor"];
                return m_ForeColor;
            }
            set
            {
                ViewState["m_ForeColor"] = value;
            }
        }

        /// <summary>
        /// A plain field with no ViewState, so a value set here lasts only for the current request.
        /// </summary>
        public Font TextFont
        {
            get
            {
                return m_Font;
            }
            set
            {
                m_Font = value;
            }
        }

        /// <summary>
        /// Hides WebControl.BorderStyle; the value reaches only child controls through
        /// ApplyBorderStyleToChildControl and defaults to NotSet.
        /// </summary>
        public BorderStyle BorderStyle
        {
            get
            {
                if (ViewState["m_BorderStyle"] != null)
                    return (BorderStyle)ViewState["m_BorderStyle"];
                return m_BorderStyle;
            }
            set
            {
                ViewState["m_BorderStyle"] = value;
            }
        }

        public Unit BorderWidth
        {
            get
            {
                if (ViewState["m_BorderWidth"] != null)
                    return (Unit)ViewState["m_BorderWidth"];
                return m_BorederWidth;
            }
            set
            {
                ViewState["m_BorderWidth"] = value;
            }
        }

        public Color BorderColor
        {
            get
            {
                if (ViewState["m_BorderColor"] != null)
                    return (Color)ViewState["m_BorderColor"];
                return m_BorderColor;
            }
            set
            {
                ViewState["m_BorderColor"] = value;
            }
        }

        /// <summary>
        /// Hides WebControl.Font; values set are copied into the Panel's own FontInfo, which
        /// keeps them in its style state.
        /// </summary>
        public new FontInfo Font
        {
            // Prefers a FontInfo stored in ViewState under "m_Font"; otherwise returns the Panel's
            // FontInfo.
            get
            {
                if (ViewState["m_Font"] != null)
                    return (FontInfo)ViewState["m_Font"];
                return m_FontInfo;
            }
            set
            {
                m_FontInfo.CopyFrom(value);
            }
        }

        #region ISupportObjectID 成员

        /// <summary>
        /// Same ViewState pattern as ModelName, reading as an empty string until set.
        /// </summary>
        public string STR_ID
        {
            get 
            {
                if (ViewState["STR_ID"] != null)
                    return (string)ViewState["STR_ID"];
                return  string.Empty;            
            }
            set
            {
                ViewState["STR_ID"] = value;
            }
        }

        #endregion

        #region ICloneable 成员

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IPortalControl 成员


        /// <summary>
        /// Looks only at the direct Parent, so this is null when the parent is not an IPortalPage;
        /// the setter ignores its value.
        /// </summary>
        public IPortalPage ParentPage
        {
            get
            {
                return this.Parent as IPortalPage;
            }
            set
            {
            }
        }

        #endregion
    }
}

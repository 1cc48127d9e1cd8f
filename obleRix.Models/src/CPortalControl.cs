/*
 * Holds the design-time state of a page control: layout, text, look and the page it stands on.
 * Serialization skips the CSS styles, the parent page and the click handlers. A loaded control
 * therefore has no styles until the ControlStyle getter makes an empty set, no page until one is
 * assigned, and no handlers. Clone keeps that split: styles are copied into a new collection and
 * handlers are dropped.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Base of every control placed on a page: size, position, text, colours, font, border and
    /// CSS styles, and the page it stands on.
    /// </summary>
    [Serializable]
    public class CPortalControl : CBaseModel, IPortalControl
    {
        /// <summary>
        /// A new control is 100 by 25 pixels at 0,0, with a transparent background and black text.
        /// X and Y are plain ints with no range check, so negative values are kept as given.
        /// </summary>
        protected Unit m_Width = Unit.Pixel(100);
        protected Unit m_Height = Unit.Pixel(25);
        protected int m_X = 0;
        protected int m_Y = 0;
        protected string m_Text = string.Empty;
        protected bool m_Visible = true;
        protected bool m_Enabled = true;
        /// <summary>
        /// Field initializers do not run when a control is deserialized, so this field is null
        /// then; the getter below covers that case.
        /// </summary>
        [NonSerialized]
        protected CssStyleCollection m_ControlStyle = NewStyleCollection();
        protected Color m_BackColor = Color.Transparent;
        protected Color m_ForeColor = Color.Black;
        protected Font m_TextFont = new Font(FontFamily.GenericSansSerif, 8.25f);
        protected BorderStyle m_BorderStyle = BorderStyle.NotSet;
        protected Unit m_BorderWidth = Unit.Empty;
        protected Color m_BorderColor = Color.Empty;
        protected string m_STR_ID = string.Empty;
        [NonSerialized]
        protected IPortalPage m_ParentPage = null;

        [field: NonSerialized]
        public event EventHandler OnClick;

        /// <summary>
        /// ModelName becomes the class name, since Type returns GetType().Name; for example, a new
        /// label gets "CLabel".
        /// </summary>
        public CPortalControl()
        {
            // The page generator numbers a new control's name after this.
            m_ModelName = Type;
        }

        public Unit Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public Unit Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public int X
        {
            get { return m_X; }
            set { m_X = value; }
        }

        public int Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public CssStyleCollection ControlStyle
        {
            get
            {
                if (m_ControlStyle == null)
                    m_ControlStyle = NewStyleCollection();
                return m_ControlStyle;
            }
            set { m_ControlStyle = value; }
        }

        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }

        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; }
        }

        public Font TextFont
        {
            get { return m_TextFont; }
            set { m_TextFont = value; }
        }

        public BorderStyle BorderStyle
        {
            get { return m_BorderStyle; }
            set { m_BorderStyle = value; }
        }

        public Unit BorderWidth
        {
            get { return m_BorderWidth; }
            set { m_BorderWidth = value; }
        }

        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; }
        }

        public string STR_ID
        {
            get { return m_STR_ID; }
            set { m_STR_ID = value; }
        }

        public IPortalPage ParentPage
        {
            get { return m_ParentPage; }
            set { m_ParentPage = value; }
        }

        /// <summary>
        /// The copy gets CSS styles of its own and no click handlers.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone shares reference fields, so the copy keeps the same TextFont object
            // and ParentPage as the original.
            CPortalControl copy = (CPortalControl)base.Clone();
            copy.OnClick = null;
            copy.m_ControlStyle = NewStyleCollection();
            // Reading through the ControlStyle property rather than the field replaces a null
            // collection on the original, as after deserialization, before the loop runs. A
            // "color: red" entry, say, becomes a separate entry in the copy, so editing one leaves
            // the other unchanged.
            foreach (string key in ControlStyle.Keys)
                copy.m_ControlStyle[key] = ControlStyle[key];
            return copy;
        }

        /// <summary>
        /// A style collection of its own, as a web control keeps one.
        /// </summary>
        protected static CssStyleCollection NewStyleCollection()
        {
            // Each call builds a new StateBag, so no two collections share entries.
            return new AttributeCollection(new StateBag()).CssStyle;
        }
    }
}

/*
 * Holds the look of a portal menu as settings only, with no drawing of its own. Colours start as
 * Color.Empty, the border style as NotSet and the three Unit values as Unit.Empty, so a new style
 * marks each value as not given. CPortalControl is different: it starts transparent, black and 100
 * by 25 pixels.
 */
using System;
using System.Drawing;
using System.Web.UI.WebControls;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A style of the portal menus: colours, border, size, font and CSS class.
    /// </summary>
    [Serializable]
    public class CBaseStyle : CBaseModel
    {
        protected Color m_BackColor = Color.Empty;
        protected Color m_ForeColor = Color.Empty;
        protected Color m_BorderColor = Color.Empty;
        protected BorderStyle m_BorderStyle = BorderStyle.NotSet;
        protected Unit m_BorderWidth = Unit.Empty;
        protected Unit m_Width = Unit.Empty;
        protected Unit m_Height = Unit.Empty;
        /// <summary>
        /// Each style makes its own 8.25-point sans serif Font. The Clone inherited from CBaseModel
        /// copies member by member, so a copy shares this Font object with the original.
        /// </summary>
        protected Font m_TextFont = new Font(FontFamily.GenericSansSerif, 8.25f);
        /// <summary>
        /// Empty means no CSS class name is given.
        /// </summary>
        protected string m_CssClass = string.Empty;

        public CBaseStyle()
        {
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

        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; }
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

        public Font TextFont
        {
            get { return m_TextFont; }
            set { m_TextFont = value; }
        }

        public string CssClass
        {
            get { return m_CssClass; }
            set { m_CssClass = value; }
        }
    }
}

/*
 * Describes one item inside an information frame: what kind of information it shows, where it sits
 * and how large it is, and the font and color it is drawn with. By default the item is a 100 by 20
 * box at the origin, drawn in an 8.25-point generic sans-serif font in black.
 */
using System;
using System.Drawing;

namespace PortalBuilder.Model
{
    /// <summary>
    /// One information item of an information frame and where it stands.
    /// </summary>
    [Serializable]
    public class PortalLayoutSubFrameInfo : CBaseModel, IPortalLayoutSubFrameInfo
    {
        protected Size m_FrameSize = new Size(100, 20);
        protected Point m_FramePosition = Point.Empty;
        /// <summary>
        /// default(SubFrameInfoType) is the enum member with value zero, or plain zero if no member
        /// has it.
        /// </summary>
        protected SubFrameInfoType m_InfoType = default(SubFrameInfoType);
        protected Font m_InfoFont = new Font(FontFamily.GenericSansSerif, 8.25f);
        protected Color m_ForeColor = Color.Black;

        public PortalLayoutSubFrameInfo()
        {
        }

        public Size FrameSize
        {
            get { return m_FrameSize; }
            set { m_FrameSize = value; }
        }

        public Point FramePosition
        {
            get { return m_FramePosition; }
            set { m_FramePosition = value; }
        }

        public SubFrameInfoType InfoType
        {
            get { return m_InfoType; }
            set { m_InfoType = value; }
        }

        public Font InfoFont
        {
            get { return m_InfoFont; }
            set { m_InfoFont = value; }
        }

        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; }
        }
    }
}

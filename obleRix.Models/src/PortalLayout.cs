/*
 * Describes the whole portal layout: a name, a collection of frames, a pixel size, and a
 * background color or image with its layout mode. Each property reads and writes its field
 * directly, with no checks.
 */
using System;
using System.Drawing;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The layout of the portal: its size, background and frames.
    /// </summary>
    [Serializable]
    public class PortalLayout : CBaseModel, IPortalLayout
    {
        protected string m_Name = string.Empty;
        /// <summary>
        /// Each layout starts with its own empty frame collection, so frames added to one layout do
        /// not appear in another; the collection names each frame by its Name, and assigning
        /// FrameCollection replaces it whole.
        /// </summary>
        protected IPortalLayoutFrameCollection m_FrameCollection = new PortalLayoutFrameCollection();
        protected Size m_LayoutSize = new Size(800, 600);
        protected Color m_BackgroundColor = Color.White;
        protected string m_BackgroundImagePath = string.Empty;
        protected BackgroundImageLayoutEnum m_BackImageLayout = BackgroundImageLayoutEnum.None;

        public PortalLayout()
        {
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public IPortalLayoutFrameCollection FrameCollection
        {
            get { return m_FrameCollection; }
            set { m_FrameCollection = value; }
        }

        public Size LayoutSize
        {
            get { return m_LayoutSize; }
            set { m_LayoutSize = value; }
        }

        public Color BackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; }
        }

        public string BackgroundImagePath
        {
            get { return m_BackgroundImagePath; }
            set { m_BackgroundImagePath = value; }
        }

        public BackgroundImageLayoutEnum BackImageLayout
        {
            get { return m_BackImageLayout; }
            set { m_BackImageLayout = value; }
        }
    }
}

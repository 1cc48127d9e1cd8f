/*
 * Abstract base for frame classes such as the application, HTML page, information, language and
 * menu frames. It gives each a name, a background color or image with its layout mode, a size and
 * a position. Subclasses add only their own settings, and the properties here are plain field
 * accessors with no checks.
 */
using System;
using System.Drawing;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Base of the frames of a layout: a named rectangle with a background.
    /// </summary>
    [Serializable]
    public abstract class PortalLayoutFrame : CBaseModel, IPortalLayoutFrame
    {
        protected string m_Name = string.Empty;
        protected Color m_BackgroundColor = Color.White;
        protected string m_BackgroundImagePath = string.Empty;
        protected BackgroundImageLayoutEnum m_BackImageLayout = BackgroundImageLayoutEnum.None;
        protected Size m_FrameSize = new Size(200, 100);
        protected Point m_FramePosition = Point.Empty;

        /// <summary>
        /// A new frame is named after its type until the layout designer names it.
        /// </summary>
        public PortalLayoutFrame()
        {
            // GetType() returns the runtime subclass, so a new menu frame gets the model name
            // "PortalLayoutFrameMenu", not the abstract base name; only m_ModelName is set, and
            // Name stays empty until assigned.
            m_ModelName = GetType().Name;
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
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
    }
}

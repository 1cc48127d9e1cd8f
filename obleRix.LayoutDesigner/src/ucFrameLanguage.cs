/*
 * The language frame, where the portal shows its language choice.
 */
using PortalBuilder.Model;

namespace PortalBuilder.LayoutDesigner
{
    /// <summary>
    /// Adds no properties of its own; the grid shows those of ucFrame.
    /// </summary>
    public class ucFrameLanguage : ucFrame, IPortalLayoutFrameLanguage
    {
        /// <summary>
        /// Same setup order as the other frames: model size, position and colour, then image and
        /// text, with m_IsInitialized set last.
        /// </summary>
        public ucFrameLanguage(IPortalLayoutFrameLanguage frameLanguage)
            : base(frameLanguage)
        {
            this.Size = m_Frame.FrameSize;
            this.Location = m_Frame.FramePosition;
            this.BackColor = m_Frame.BackgroundColor;
            SetImage();
            m_FrameText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_FRAME_LANGUAGE");
            m_IsInitialized = true;
        }
    }
}

using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A frame that shows information items such as the portal name, the date or the user.
    /// </summary>
    [Serializable]
    public class PortalLayoutFrameInformation : PortalLayoutFrame, IPortalLayoutFrameInformation
    {
        protected IPortalLayoutSubFrameInfoCollection m_SubFrames = new PortalLayoutSubFrameInfoCollection();

        public PortalLayoutFrameInformation()
        {
        }

        public IPortalLayoutSubFrameInfoCollection SubFrames
        {
            get { return m_SubFrames; }
            set { m_SubFrames = value; }
        }
    }
}

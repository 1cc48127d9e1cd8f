using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A frame in which the user picks the portal language.
    /// </summary>
    [Serializable]
    public class PortalLayoutFrameLanguage : PortalLayoutFrame, IPortalLayoutFrameLanguage
    {
        public PortalLayoutFrameLanguage()
        {
        }
    }
}

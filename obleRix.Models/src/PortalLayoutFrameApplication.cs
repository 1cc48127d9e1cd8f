using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The frame in which the portal shows its pages.
    /// </summary>
    [Serializable]
    public class PortalLayoutFrameApplication : PortalLayoutFrame, IPortalLayoutFrameApplication
    {
        public PortalLayoutFrameApplication()
        {
        }
    }
}

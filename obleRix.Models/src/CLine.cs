using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A line drawn on a page.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CLine : CPortalControl, IStaticControl
    {
        public CLine()
        {
        }
    }
}

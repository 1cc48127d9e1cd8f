using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A text shown on a page.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CLabel : CPortalControl, ILabel
    {
        public CLabel()
        {
        }
    }
}

using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A grid column that shows an image.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class PBImageGridColumn : CGridCollumn
    {
        public PBImageGridColumn()
        {
        }
    }
}

using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A grid column that shows text.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class PBStringGridColumn : CGridCollumn
    {
        public PBStringGridColumn()
        {
        }
    }
}

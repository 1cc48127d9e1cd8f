using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A grid column that shows a yes/no value as a check box.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class PBBooleanGridColumn : CGridCollumn
    {
        public PBBooleanGridColumn()
        {
        }
    }
}

using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A field that shows the value of its bound column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CViewField : CViewControl, IViewField
    {
        public CViewField()
        {
        }
    }
}

using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Base of the controls that edit the value of their bound column.
    /// </summary>
    [Serializable]
    public class CEditControl : CDataBindControl, IEditControl
    {
        public CEditControl()
        {
        }
    }
}

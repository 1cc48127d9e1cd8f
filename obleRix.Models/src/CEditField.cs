using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A single-line field that edits the value of its bound column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CEditField : CEditControl, IEditField
    {
        public CEditField()
        {
        }
    }
}

using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A grid column that links to a file.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class PBFileGridColumn : CGridCollumn
    {
        public PBFileGridColumn()
        {
        }
    }
}

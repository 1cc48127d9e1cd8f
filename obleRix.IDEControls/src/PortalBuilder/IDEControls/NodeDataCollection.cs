/*
 * The list of NodeData records that oXTreeView writes to and reads from its XML settings file.
 */
using System.Collections.Generic;

namespace PortalBuilder.IDEControls
{
    /// <summary>
    /// Serializable collection of tree node records.
    /// </summary>
    public class NodeDataCollection : List<NodeData>
    {
    }
}

using System.IO;

namespace PortalBuilder.Model
{
    /// <summary>
    /// VIEW FILE control mode
    /// </summary>
    public interface IViewFile:IViewControl
    {
        /// <summary>
        /// File shown by the control, as file system metadata.
        /// </summary>
        FileInfo File { get; set; }
    }
}

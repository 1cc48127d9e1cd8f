using System.IO;

namespace PortalBuilder.Model
{ 
    /// <summary>
    /// Interface for view image control
    /// </summary>
    public interface IViewImage: IViewControl
    {
        /// <summary>
        /// Image file shown by the control.
        /// </summary>
        FileInfo Image { get;set;}
    }
}

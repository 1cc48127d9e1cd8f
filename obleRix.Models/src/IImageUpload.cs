/*
 * Edit control holding an uploaded image as a FileInfo rather than a Bitmap.
 */
using System.Drawing;
using System.IO;

namespace PortalBuilder.Model
{
    public interface IImageUpload : IEditControl
    {
        FileInfo Image { get; set; }
    }
}

using System.Drawing;
using System.IO;

namespace PortalBuilder.IDEControls
{
    /// <summary>
    /// Reads the image files of a portal. GDI+ under Mono opens no path written with backslashes,
    /// so the file is read through a stream, which also leaves it free to be deleted.
    /// </summary>
    public static class ImageFile
    {
        public static Image Read(string path)
        {
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }
    }
}

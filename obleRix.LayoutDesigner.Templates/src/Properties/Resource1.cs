/*
 * The layout template menus' images. The artwork is not part of the sources, so each image is a
 * blank 16x16 placeholder.
 */
using System.Drawing;

namespace PortalBuilder.LayoutDesigner.Templates.Properties
{
    internal class Resource1
    {
        private Resource1()
        {
        }

        private static Bitmap Blank
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap Img_New { get { return Blank; } }
        internal static Bitmap Img_Report { get { return Blank; } }
        internal static Bitmap Img_Save { get { return Blank; } }
    }
}

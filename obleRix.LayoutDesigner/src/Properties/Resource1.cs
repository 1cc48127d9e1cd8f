/*
 * The layout toolbox's frame images. The artwork is not part of the sources, so each image is a
 * blank 16x16 placeholder.
 */
using System.Drawing;

namespace PortalBuilder.LayoutDesigner.Properties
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

        internal static Bitmap Img_Frame { get { return Blank; } }
        internal static Bitmap Img_FrameApplication { get { return Blank; } }
        internal static Bitmap Img_FrameMenu { get { return Blank; } }
        internal static Bitmap Img_FrameInformation { get { return Blank; } }
        internal static Bitmap Img_FrameHTML { get { return Blank; } }
        internal static Bitmap Img_FrameLanguage { get { return Blank; } }
    }
}

/*
 * The designer toolbar's and Edit menu's images. The artwork is not part of the sources, so each
 * image is a blank 16x16 placeholder.
 */
using System.Drawing;

namespace PortalBuilder.ModelDesigner.Properties
{
    internal class Resource1
    {
        private Resource1()
        {
        }

        /// <summary>
        /// A new transparent 16x16 bitmap for every image.
        /// </summary>
        private static Bitmap Blank
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap undo
        {
            get { return Blank; }
        }

        internal static Bitmap redo
        {
            get { return Blank; }
        }

        internal static Bitmap CutHS
        {
            get { return Blank; }
        }

        internal static Bitmap CopyHS
        {
            get { return Blank; }
        }

        internal static Bitmap PasteHS
        {
            get { return Blank; }
        }

        internal static Bitmap Cancel_16
        {
            get { return Blank; }
        }

        internal static Bitmap Save
        {
            get { return Blank; }
        }
    }
}

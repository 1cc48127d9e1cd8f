/*
 * Declares gdi32 entry points for copying pixels between device contexts. As GDI defines them, a
 * caller creates a memory DC and a bitmap compatible with a source DC, selects the bitmap into the
 * memory DC, and BitBlts from the source. Afterwards it selects the previous object back in and
 * releases the bitmap with DeleteObject and the memory DC with DeleteDC.
 */
using System;
using System.Runtime.InteropServices;

namespace PortalBuilder.IDEControls
{
    public class GDI32
    {
        /// <summary>
        /// The raster operation passed as BitBlt's last argument to copy the source rectangle
        /// straight onto the destination.
        /// </summary>
        public const int SRCCOPY = 0x00CC0020;
        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteDC(IntPtr hDc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteObject(IntPtr hDc);

        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest,
                                         int xDest, int yDest,
                                         int wDest, int hDest,
                                         IntPtr hdcSource,
                                         int xSrc, int ySrc,
                                         int RasterOp);
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(
                                            IntPtr hdc,
                                            int nWidth,
                                            int nHeight);
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        /// <summary>
        /// Returns the object that was selected before. Callers keep it so it can be restored
        /// before the bitmap and DC are deleted.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc,IntPtr bmp);
    }
}

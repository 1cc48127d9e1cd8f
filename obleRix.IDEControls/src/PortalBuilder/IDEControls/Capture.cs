/*
 * Screenshots of windows: the part of a window at x,y of the given size, drawn by the control
 * itself, so covered or off-screen parts come out too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PortalBuilder.IDEControls
{
    public static class Capture
    {
        public static Bitmap Window(IntPtr handle, int x, int y, int width, int height)
        {
            Control control = Control.FromHandle(handle);
            Bitmap bitmap = new Bitmap(width, height);
            control.DrawToBitmap(bitmap, new Rectangle(-x, -y, control.Width, control.Height));
            return bitmap;
        }
    }
}

/*
 * Produces a grey copy of an image by drawing it onto a new bitmap of the same size through a
 * colour matrix. The source image is left unchanged, and the caller owns the returned bitmap.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PortalBuilder.IDEControls
{
    public class RibbonGreyScaler
    {
        public Image ConvertToGreyScale(Image myImage)
        {
            Bitmap bmpGreyscale = new Bitmap(myImage.Width, myImage.Height);
            Graphics g = Graphics.FromImage(bmpGreyscale);
            // Each output colour channel becomes 0.3 of red plus 0.59 of green plus 0.11 of blue,
            // so pure red (255,0,0) comes out at about (76,76,76). The alpha row passes
            // transparency through unchanged.
            ColorMatrix colorMatrix = new ColorMatrix(
                    new float[][] 
                   {
                      new float[] {.3f, .3f, .3f, 0, 0},
                      new float[] {.59f, .59f, .59f, 0, 0},
                      new float[] {.11f, .11f, .11f, 0, 0},
                      new float[] {0, 0, 0, 1, 0, 0},
                      new float[] {0, 0, 0, 0, 1, 0},
                      new float[] {0, 0, 0, 0, 0, 1}
                   });

            ImageAttributes imageAttributes = new ImageAttributes();
            imageAttributes.SetColorMatrix(colorMatrix);
            g.DrawImage(myImage, new Rectangle(0, 0, myImage.Width, myImage.Height),
                                0, 0, myImage.Width, myImage.Height,
                                GraphicsUnit.Pixel, imageAttributes);
            g.Dispose();
            imageAttributes.Dispose();
            return bmpGreyscale;
        }
    }
}

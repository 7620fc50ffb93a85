/*
 * Copies the screen rectangle into the bitmap's top-left corner through a Graphics object that is
 * disposed straight after the copy.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ScrapeNBSC.classes
{
    internal class ScreenGrab
    {
        public static void Grab(Bitmap bmp, Rectangle rect)
        {
            using (var g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
            }
        }
    }
}

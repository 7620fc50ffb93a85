/*
 * Supplies frames by capturing a screen region at ScreenPoint, sized as the format's columns by
 * lines scaled by Zoom, with width and height swapped when not wide. Each GrabFrame first draws
 * the capture kept from the previous call, scaled to the target bitmap, and then captures a new
 * region into the kept bitmap for the next call. Output therefore lags one frame, and the first
 * call leaves the target untouched. The kept bitmap is recreated only when its size changes, and
 * one lock guards it.
 */
using NBSCLib;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ScrapeNBSC.classes
{
    public class VideoSourceScreenGrab : IVideoSource
    {
        public bool Wide { get; }
        public NBSCFormat Format { get; }
        public Point ScreenPoint { get; set; }
        public double Zoom { get; set; }

        Bitmap big;
        object bigLock = new();

        public VideoSourceScreenGrab(bool wide, NBSCFormat format)
        {
            this.Wide = wide;
            this.Format = format;
        }

        protected void MakeBitmaps(int w, int h)
        {
            lock (bigLock)
            {
                // A zero or negative size, for example when Zoom is 0, returns early and keeps any
                // existing bitmap.
                if (w <= 0 || h <= 0)
                    return;
                if (big == null || big.Width != w || big.Height != h)
                {
                    // Monitor locks are re-entrant, so calling DisposeBitmaps while holding
                    // bigLock does not block.
                    DisposeBitmaps();
                    big = new Bitmap(w, h);
                }
            }
        }

        protected void DisposeBitmaps()
        {
            lock (bigLock)
            {
                if (big != null)
                {
                    big.Dispose();
                    big = null;
                }
            }
        }

        public void GrabFrame(Bitmap bmp)
        {
            lock (bigLock)
            {
                if (big != null)
                {
                    using (var g = Graphics.FromImage(bmp))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        g.DrawImage(big, 0, 0, bmp.Width, bmp.Height);
                    }
                }
            }
            int w, h;
            if (Wide)
            {
                // Truncated scaling: 320 columns at a Zoom of 1.5 gives a width of 480.
                w = (int)(Format.Columns * Zoom);
                h = (int)(Format.Lines * Zoom);
            }
            else
            {
                h = (int)(Format.Columns * Zoom);
                w = (int)(Format.Lines * Zoom);
            }
            lock (bigLock)
            {
                MakeBitmaps(w, h);
                if (big != null)
                {
                    ScreenGrab.Grab(big, new Rectangle(ScreenPoint.X, ScreenPoint.Y, w, h));
                }
            }
        }
    }
}

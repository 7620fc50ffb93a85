/*
 * Supplies frames by having the test card draw over the whole target bitmap on each call, passing
 * the wide flag and the format's aspect ratio; nothing is kept between calls.
 */
using NBSCLib;
using System.Drawing;

namespace ScrapeNBSC.classes
{
    public class VideoSourceTestCard : IVideoSource
    {
        public ITestCard TestCard { get; }
        public bool Wide { get; }
        public NBSCFormat Format { get; }

        public VideoSourceTestCard(bool wide, NBSCFormat format, ITestCard testCard)
        {
            Wide = wide;
            Format = format;
            TestCard = testCard;
        }

        public void GrabFrame(Bitmap bmp)
        {
            using (var g = Graphics.FromImage(bmp))
            {
                // Float division keeps the fraction, so 640 / 480 gives 1.333.
                TestCard.Draw(g, new RectangleF(0, 0, bmp.Width, bmp.Height), Wide, Format.Columns / (float)Format.Lines);
            }

        }
    }
}

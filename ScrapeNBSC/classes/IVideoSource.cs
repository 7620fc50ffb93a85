/*
 * Contract for frame providers: report orientation and format, and paint a frame.
 */
using NBSCLib;
using System.Drawing;

namespace ScrapeNBSC.classes
{
    public interface IVideoSource
    {
        bool Wide { get; }
        NBSCFormat Format { get; }
        void GrabFrame(Bitmap bmp);
    }
}

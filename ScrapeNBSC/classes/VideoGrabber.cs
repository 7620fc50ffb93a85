/*
 * Exposes a read-only IVideoSource through its Source property.
 */
using NBSCLib;
using System.Drawing.Imaging;

namespace ScrapeNBSC.classes
{
    public class VideoGrabber
	{
		public IVideoSource Source { get; }
	}
}

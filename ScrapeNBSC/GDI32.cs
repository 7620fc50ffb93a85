/*
 * Declares Win32 GDI entry points from gdi32.dll, with handles passed as nint, for copying pixels
 * between device contexts. In the usual GDI sequence a memory DC and a compatible bitmap are
 * created, the bitmap is selected into that DC, pixels are copied with BitBlt or StretchBlt, and
 * the objects and DC are then deleted.
 */
using System.Runtime.InteropServices;

namespace ScrapeNBSC
{
    public class GDI32
    {
        /// <summary>
        /// Raster-operation code passed as dwRop so that source pixels replace destination pixels
        /// unchanged.
        /// </summary>
        public const int SRCCOPY = 0x00CC0020;

        /// <summary>
        /// Copies a rectangle of the same size from the source DC to the destination DC; returns
        /// false on failure.
        /// </summary>
        [DllImport("gdi32.dll")] public static extern bool BitBlt(
            nint hObject,
            int nXDest,
            int nYDest,
            int nWidth,
            int nHeight,
            nint hObjectSource,
            int nXSrc,
            int nYSrc,
            int dwRop);
        [DllImport("gdi32.dll")] public static extern nint CreateCompatibleBitmap(
            nint hDC,
            int nWidth,
            int nHeight);
        [DllImport("gdi32.dll")] public static extern nint CreateCompatibleDC(
            nint hDC);
        [DllImport("gdi32.dll")] public static extern bool DeleteDC(
            nint hDC);
        [DllImport("gdi32.dll")] public static extern bool DeleteObject(
            nint hObject);
        /// <summary>
        /// Returns the object that was selected into the DC before this call.
        /// </summary>
        [DllImport("gdi32.dll")] public static extern nint SelectObject(
            nint hDC,
            nint hObject);
        /// <summary>
        /// Like BitBlt, but scales the source rectangle to fit the destination rectangle.
        /// </summary>
        [DllImport("gdi32.dll")] public static extern bool StretchBlt(
            nint hObject,
            int nXDest,
            int nYDest,
            int nWidthDest,
            int nHeightDest,
            nint hObjectSource,
            int nXSrc,
            int nYSrc,
            int nWidthSrc,
            int nHeightSrc,
            int dwRop);
    }
}

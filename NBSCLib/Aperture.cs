/*
 * Turns an aperture definition into a numeric weight grid. The definition reports the aperture's
 * size in samples, and that size is rounded up to whole pixels. The definition then draws its
 * shape into a bitmap of that size, and each pixel's brightness is stored in Pixels, offset so
 * that mid-grey becomes about zero. Finally every weight is divided by the largest total over one
 * vertical raster phase, so that phase sums to one.
 */
using System;

namespace NBSCLib
{
    public class Aperture
    {
        private ApertureDefinition definition;
        private double[,] pixels;
        private int rasterHeight;
        private System.Drawing.Size size;

        public System.Drawing.Size Size
        {
            get { return size; }
        }

        public double [,] Pixels
        {
            get { return pixels; }
        }

        public ApertureDefinition Definition
        {
            get { return definition; }
        }

        public Aperture(int lines, int columns, ApertureDefinition definition, int rasterHeight, int samplesPerLine)
        {
            this.definition = definition;
            this.rasterHeight = rasterHeight;
            // Aspect is computed in float, so 4 columns over 3 lines gives 1.333 rather than the
            // integer 1.
            System.Drawing.SizeF sizeF = this.definition.GetSizeSamples(rasterHeight, lines, (float)columns / lines, samplesPerLine);
            // Ceiling keeps the whole shape inside the bitmap; for example, 10.2 by 4 samples
            // becomes 11 by 4 pixels.
            size = new System.Drawing.Size((int)Math.Ceiling(sizeF.Width), (int)Math.Ceiling(sizeF.Height));
            using (System.Drawing.Bitmap map = new System.Drawing.Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(map))
                {
                    using (System.Drawing.Brush b = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
                        g.FillRectangle(b, 0, 0, size.Width, size.Height);
                    this.definition.Draw(g, new System.Drawing.Point(), size);
                }
                pixels = new double[size.Width, size.Height];
                // Brightness 0..1 is shifted to -0.5..0.5, so the definition's grey background
                // gives roughly zero, white gives +0.5 and black gives -0.5.
                for (int i = 0; i < size.Width; i++)
                    for (int j = 0; j < size.Height; j++)
                        pixels[i, j] = map.GetPixel(i, j).GetBrightness() - 0.5;
            }
            // Normalise so that the largest per-line total is one.
            double max = 0;
            // Phase i sums rows i, i+rasterHeight, i+2·rasterHeight and so on across all columns;
            // with rasterHeight 4 and height 8, phase 1 sums rows 1 and 5.
            for (int i = 0; i < rasterHeight; i++)
            {
                double total = 0;
                for (int j = 0; j < size.Width; j++)
                    for (int k = i; k < size.Height; k += rasterHeight)
                        total += pixels[j, k];
                if (total > max) max = total;
            }
            // This scaling needs at least one phase total above zero, because max starts at zero
            // and is used as the divisor.
            for (int i = 0; i < size.Height; i++)
                for (int j = 0; j < size.Width; j++)
                    pixels[j, i] /= max;
        }
    }
}

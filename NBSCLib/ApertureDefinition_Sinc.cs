/*
 * Aperture shaped by a sinc curve, with a size in lines like the shaped apertures. DrawBlob draws
 * one horizontal line per canvas row, with half-width proportional to the sinc magnitude at that
 * row's distance from centre. Rows where the sinc value is negative are drawn black, and on the
 * grey canvas these become negative weights in Aperture.
 */
using System;
using System.Drawing;

namespace NBSCLib
{
    /// <summary>
    /// A sinc function aperture.
    /// </summary>
    public class ApertureDefinition_Sinc : ApertureDefinition
    {
        private string name;
        private float height, width, crossings;

        /// <summary>
        /// Creates a new instance of a Sinc aperture definition.
        /// </summary>
        /// <param name="name">Name of the aperture</param>
        /// <param name="width">Width in lines (time resolutions)</param>
        /// <param name="height">Height in pixels (TV fields)</param>
        /// <param name="crossings">Number of crossings on the 0 line</param>
        public ApertureDefinition_Sinc(string name, float width, float height, float crossings)
        {
            this.name = name;
            this.height = height;
            this.width = width;
            this.crossings = crossings;
        }

        public override string Name
        {
            get { return name; }
        }

        public override SizeF GetSizeF(int lines, float aspect, float samplesPerLine)
        {
            return new SizeF(width, height);
        }

        public override SizeF GetSizeSamples(int rasterHeight, int lines, float aspect, float samplesPerLine)
        {
            return new SizeF(rasterHeight * width * samplesPerLine / (lines * aspect), rasterHeight * height);
        }

        protected override void DrawBlob(Graphics g, Rectangle r)
        {
            using (Pen pb = new Pen(Color.Black, 1))
            using (Pen pw = new Pen(Color.White, 1))
            {
                float cy = r.Y + r.Height / 2f;
                float cx = r.X + r.Width / 2f;
                for (int y = r.Y; y < (r.Y + r.Height); y++)
                {
                    // At the centre row the argument is 0, so s is 1 and the line spans the full
                    // width. At the top or bottom edge the argument reaches π·crossings, so with
                    // crossings 3 the curve stops at its third zero.
                    float s=sinc((float)(Math.PI*Math.Abs(y-cy)*crossings*2.0/r.Height));
                    float hh = r.Width*(Math.Abs(s))/2;
                    Pen p;
                    // Negative lobes use black and positive ones white, so the lobe sign carries
                    // through to the weights.
                    if (s < 0)
                        p = pb;
                    else
                        p = pw;
                    g.DrawLine(p, new PointF(cx - hh, y), new PointF(cx + hh, y));
                }
            }
        }

        private float sinc(float x)
        {
            // Avoids dividing by zero at the centre row, where the limit of sin(x)/x is 1.
            if (Math.Abs(x) < 1e-6f)
                return 1;
            return (float)Math.Sin(x)/x;
        }
    }
}

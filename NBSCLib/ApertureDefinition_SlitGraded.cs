/*
 * Slit aperture whose sample size is rasterHeight wide and rasterHeight·height high, like the
 * plain slit. DrawBlob shades it vertically, from grey at the top to white in the middle and back
 * to grey at the bottom. In Aperture the grey ends map to near-zero weight and the middle gives
 * the peak.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NBSCLib
{
    public class ApertureDefinition_SlitGraded : ApertureDefinition
    {
        private string name;
        private float height;

        public ApertureDefinition_SlitGraded(string name, float height)
        {
            this.name = name;
            this.height = height;
        }

        public override string Name
        {
            get { return name; }
        }

        public override SizeF GetSizeF(int lines, float aspect, float samplesPerLine)
        {
            return new SizeF(lines * aspect / samplesPerLine, height);
        }

        public override SizeF GetSizeSamples(int rasterHeight, int lines, float aspect, float samplesPerLine)
        {
            return new SizeF(rasterHeight, rasterHeight * height);
        }

        protected override void DrawBlob(Graphics g, Rectangle r)
        {
            // For r at Y 0 with Height 16, Bottom is 16, so mid is 8.5 and halfHeight is 8.5; the
            // upper band covers 0 to 8.5 and the lower band 8.5 to 17.
            float mid = (r.Top + r.Bottom + 1) / 2.0f;
            float halfHeight = (r.Bottom - r.Top + 1) / 2.0f;
            RectangleF rc = new RectangleF(r.X, r.Y, r.Width, halfHeight);
            using (LinearGradientBrush lgb=new LinearGradientBrush(rc,Color.Gray,Color.White,LinearGradientMode.Vertical))
                g.FillRectangle(lgb, rc);
            // The second brush runs from white to grey, so the two bands meet at white at mid.
            rc = new RectangleF(r.X, mid, r.Width, halfHeight);
            using (LinearGradientBrush lgb = new LinearGradientBrush(rc, Color.White,Color.Gray, LinearGradientMode.Vertical))
                g.FillRectangle(lgb, rc);
        }
    }
}

/*
 * Elliptical aperture sized in lines, using the same sample-size formulas as the diamond and
 * square apertures. DrawBlob fills the ellipse inscribed in the rectangle in white, leaving the
 * corners grey.
 */
using System.Drawing;

namespace NBSCLib
{
    public class ApertureDefinition_Round : ApertureDefinition
    {
        private string name;
        private float height, width;

        public ApertureDefinition_Round(string name, float width, float height)
        {
            this.name = name;
            this.height = height;
            this.width = width;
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
            using (Brush b = new SolidBrush(Color.White))
                g.FillEllipse(b, r);
        }
    }
}

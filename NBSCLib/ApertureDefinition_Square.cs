/*
 * Rectangular aperture sized in lines. Create uses it for squares, and for rectangles by passing
 * unequal width and height. DrawBlob fills the whole rectangle white.
 */
using System.Drawing;

namespace NBSCLib
{
    public class ApertureDefinition_Square : ApertureDefinition
    {
        private string name;
        private float height, width;

        public ApertureDefinition_Square(string name, float width, float height)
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
                g.FillRectangle(b, r);
        }
    }
}

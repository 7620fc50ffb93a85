/*
 * Slit aperture with only a height in lines. In samples it is always rasterHeight wide and
 * rasterHeight·height high, whatever the lines, aspect and samplesPerLine. DrawBlob fills the
 * whole rectangle white.
 */
using System.Drawing;

namespace NBSCLib
{
    public class ApertureDefinition_Slit : ApertureDefinition
    {
        private string name;
        private float height;

        public ApertureDefinition_Slit(string name, float height)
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
            // With 576 lines, aspect 1.25 and 720 samples per line, the width is 576·1.25/720 = 1.
            return new SizeF(lines * aspect / samplesPerLine, height);
        }

        public override SizeF GetSizeSamples(int rasterHeight, int lines, float aspect, float samplesPerLine)
        {
            return new SizeF(rasterHeight, rasterHeight * height);
        }

        protected override void DrawBlob(Graphics g, Rectangle r)
        {
            using (Brush b = new SolidBrush(Color.White))
                g.FillRectangle(b, r);
        }
    }
}

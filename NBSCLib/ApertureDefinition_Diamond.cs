/*
 * Diamond aperture sized in lines. In samples its width follows the picture geometry and its
 * height is rasterHeight per line. DrawBlob fills a white rhombus whose corners are the midpoints
 * of the rectangle's edges.
 */
using System.Drawing;

namespace NBSCLib
{
    public class ApertureDefinition_Diamond : ApertureDefinition
    {
        private string name;
        private float height, width;

        public ApertureDefinition_Diamond(string name, float width, float height)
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
                g.FillPolygon(b, new PointF[] {
                        new PointF(r.X, r.Y + r.Height/2f),
                        new PointF(r.X + r.Width/2f,r.Y),
                        new PointF(r.X + r.Width, r.Y + r.Height/2f),
                        new PointF(r.X + r.Width/2f, r.Y + r.Height)});
        }
    }
}

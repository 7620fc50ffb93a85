/*
 * Sums repetitions copies of an aperture's weights, each shifted one column further right, into a
 * wider grid of the same height.
 */
namespace NBSCLib
{
    public class ApertureStamp
    {
        private Aperture aperture;
        private int repetitions;
        private System.Drawing.Size size;
        private double[,] pixels;

        public Aperture Aperture
        {
            get { return aperture; }
        }

        public int Repetitions
        {
            get { return repetitions; }
        }

        public System.Drawing.Size Size
        {
            get { return size; }
        }

        public double[,] Pixels
        {
            get { return pixels; }
        }

        public ApertureStamp(int repetitions, Aperture aperture)
        {
            this.repetitions = repetitions;
            this.aperture = aperture;
            size = aperture.Size;
            // The grid widens by repetitions; with a 5-wide aperture and 3 repetitions it is 8
            // wide, the last copy ends at column 6, and column 7 stays zero.
            size.Width += repetitions;
            pixels = new double[Size.Width, Size.Height];
            // With zero repetitions the loop never runs, and Pixels stays all zero at the
            // aperture's width.
            for (int repeat = 0; repeat < repetitions; repeat++)
                for (int x = 0; x < this.Aperture.Size.Width; x++)
                    for (int y = 0; y < this.Aperture.Size.Height; y++)
                        pixels[x + repeat, y] += this.Aperture.Pixels[x, y];
        }
    }
}

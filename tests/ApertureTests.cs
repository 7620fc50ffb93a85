/*
 * Checks the aperture definitions and the apertures built from them. It tests that each definition
 * type has a standard aperture with its own name, and that shapes draw where they should. It also
 * tests that an aperture's weights sum to one on its strongest line phase, and that a stamp sums
 * shifted copies of its aperture.
 */
using System;
using System.Drawing;
using System.Linq;
using NBSCLib;
using Xunit;

namespace Tests
{
    public class ApertureTests
    {
        [Fact]
        public void EveryTypeHasANamedStandardApertureThatDraws()
        {
            var all = ApertureDefinition.GetAllStandardApertures();
            Assert.Equal(Enum.GetValues(typeof(ApertureDefinitionType)).Length, all.Length);
            Assert.Equal(all.Length, all.Select(a => a.Name).Distinct().Count());
            // The array is indexed by the enum's integer value, and ToString gives the aperture's
            // name.
            Assert.Equal("Slit - Graded 2 lines high", all[(int)ApertureDefinitionType.SlitGrad2].ToString());
            using (var bmp = new Bitmap(8, 8))
            {
                using (var g = Graphics.FromImage(bmp))
                    ApertureDefinition.Create(ApertureDefinitionType.Square).Draw(g, new Point(), new Size(8, 8));
                Assert.Equal(255, bmp.GetPixel(4, 4).R);
            }
            using (var bmp = new Bitmap(40, 20))
            {
                using (var g = Graphics.FromImage(bmp))
                    new SincAt().Blob(g, new Rectangle(20, 0, 20, 20));
                // The blob drawn in the right half lights x 35 at full red and leaves x 5, in the
                // left half, black.
                Assert.Equal(255, bmp.GetPixel(35, 10).R);
                Assert.Equal(0, bmp.GetPixel(5, 10).R);
            }
        }

        /// <summary>
        /// Opens the protected DrawBlob to the test.
        /// </summary>
        class SincAt : ApertureDefinition_Sinc
        {
            public SincAt() : base("sinc", 1, 1, 1) { }
            public void Blob(Graphics g, Rectangle r) { DrawBlob(g, r); }
        }

        [Fact]
        public void WeightsPeakAtOnePerLinePhase()
        {
            var ap = new Aperture(32, 48, ApertureDefinition.Create(ApertureDefinitionType.Round), 4, 120);
            Assert.Equal(new Size(10, 4), ap.Size);
            // With a height of 4 each phase is a single row, so this sums each row over its 10
            // columns and takes the largest.
            double max = Enumerable.Range(0, 4).Max(phase =>
                Enumerable.Range(0, 10).Sum(x => Enumerable.Range(0, 4).Where(y => y % 4 == phase).Sum(y => ap.Pixels[x, y])));
            Assert.Equal(1, max, 6);
        }

        [Fact]
        public void StampIsWiderByRepetitionsAndSumsShiftedCopies()
        {
            var ap = new Aperture(32, 48, ApertureDefinition.Create(ApertureDefinitionType.Square), 4, 120);
            var stamp = new ApertureStamp(3, ap);
            Assert.Equal(new Size(ap.Size.Width + 3, ap.Size.Height), stamp.Size);
            for (int x = 0; x < stamp.Size.Width; x++)
                for (int y = 0; y < stamp.Size.Height; y++)
                {
                    // Pixel x sums the aperture columns x, x - 1 and x - 2 that exist; for x 0
                    // that is column 0 alone.
                    double sum = 0;
                    for (int r = 0; r < 3; r++)
                        if (x - r >= 0 && x - r < ap.Size.Width)
                            sum += ap.Pixels[x - r, y];
                    Assert.Equal(sum, stamp.Pixels[x, y], 9);
                }
        }
    }
}

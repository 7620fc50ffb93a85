/*
 * Base type for aperture shapes. Each subclass supplies a name, a size in lines and in samples,
 * and a DrawBlob that paints the shape onto a grey canvas. Draw renders that shape at eight times
 * the requested size and averages each 8×8 block into one grey pixel, which anti-aliases the
 * edges. Create maps each ApertureDefinitionType to a freshly configured subclass, and
 * GetAllStandardApertures makes one of each. ToString returns Name, so instances show by name
 * wherever they are listed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NBSCLib
{
    public abstract class ApertureDefinition
    {
        #region Members

        public abstract string Name { get; }

        #endregion

        #region Abstract Methods

        public abstract SizeF GetSizeF(int lines, float aspect, float samplesPerLine);

        /// <summary>
        /// Size in output pixels; Aperture rounds it up and uses it for the bitmap and weight grid,
        /// and rasterHeight is the pixel height of one line.
        /// </summary>
        public abstract SizeF GetSizeSamples(int rasterHeight, int lines, float aspect, float samplesPerLine);

        /// <summary>
        /// Called on a canvas already filled grey; it must paint only within r, and white, grey and
        /// black there become positive, zero and negative weights.
        /// </summary>
        protected abstract void DrawBlob(Graphics g, Rectangle r);

        #endregion

        #region Methods

        public void Draw(Graphics g, Point location, Size size)
        {
            // Supersample canvas eight times larger in each direction; a 10×6 target gives 80×48.
            using (Bitmap bmp = new Bitmap(size.Width * 8, size.Height * 8, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics bmp_g = Graphics.FromImage(bmp))
                    using (Brush bmp_b = new SolidBrush(Color.Gray))
                    {
                        // Grey background, so parts of the canvas the shape leaves untouched end
                        // up near zero weight after Aperture subtracts 0.5.
                        bmp_g.FillRectangle(bmp_b, 0, 0, bmp.Width, bmp.Height);
                        DrawBlob(bmp_g, new Rectangle(new Point(),
                                new Size(size.Width * 8, size.Height * 8)));
                    }
                using (Bitmap bmp32 = new Bitmap(size.Width, size.Height, 
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    // Box filter: each output pixel averages the 64 canvas pixels of its 8×8
                    // block.
                    for (int bmp32_x = 0; bmp32_x < size.Width; bmp32_x++)
                        for (int bmp32_y = 0; bmp32_y < size.Height; bmp32_y++)
                        {
                            double total = 0;
                            // bmp_x walks the block's eight columns, while bmp_y restarts at the
                            // block's top row for each column.
                            int bmp_x = bmp32_x * 8;
                            for (int p = 0; p < 8; p++)
                            {
                                int bmp_y = bmp32_y * 8;
                                for (int q = 0; q < 8; q++)
                                    total += bmp.GetPixel(bmp_x, bmp_y++).GetBrightness();
                                bmp_x++;
                            }
                            // Sum of 64 brightnesses (each 0..1) scaled to 0..255: an all-white
                            // block gives 64·255/64 = 255, and an all-grey block gives about 128.
                            total *= 255d/64d;
                            // Truncates toward zero, so 127.9 becomes 127.
                            int j = (int)total;
                            bmp32.SetPixel(bmp32_x, bmp32_y, Color.FromArgb(j, j, j));
                        }
                    g.DrawImage(bmp32, location);
                }
            }
        }

        #endregion

        #region Static

        /// <summary>
        /// Every call returns a new instance. Width and height arguments are in lines, and
        /// rectangles reuse the square class with unequal sides. SlitGrad2 has no case of its own
        /// and, like any undeclared value, falls to the default graded slit two lines high.
        /// </summary>
        public static ApertureDefinition Create(ApertureDefinitionType t)
        {
            switch (t)
            {
                case ApertureDefinitionType.SlitGrad1:
                    return new ApertureDefinition_SlitGraded("Slit - Graded 1 line high", 1);
                case ApertureDefinitionType.Slit:
                    return new ApertureDefinition_Slit("Slit - 1 Line high 1 sample wide", 1);
                case ApertureDefinitionType.SlitOver:
                    return new ApertureDefinition_Slit("Slit - One sample wide, 20% overline", 1.2f);
                case ApertureDefinitionType.SlitUnder:
                    return new ApertureDefinition_Slit("Slit - One sample wide, 20% underline", 0.8f);
                case ApertureDefinitionType.Round:
                    return new ApertureDefinition_Round("Circle - One line width and height", 1,1);
                case ApertureDefinitionType.RoundOver:
                    return new ApertureDefinition_Round("Circle - 15% oversized", 1.15f, 1.15f);
                case ApertureDefinitionType.RoundUnder:
                    return new ApertureDefinition_Round("Circle - 20% undersized", 0.8f, 0.8f);
                case ApertureDefinitionType.RoundWide:
                    return new ApertureDefinition_Round("Ellipse 3 wide 1.27 high", 3f, 1.27f);
                case ApertureDefinitionType.Square:
                    return new ApertureDefinition_Square("Square - One line width and height", 1, 1);
                case ApertureDefinitionType.SquareOver:
                    return new ApertureDefinition_Square("Square - 20% oversized", 1.2f, 1.2f);
                case ApertureDefinitionType.SquareUnder:
                    return new ApertureDefinition_Square("Square - 20% undersized", 0.8f, 0.8f);
                case ApertureDefinitionType.Diamond:
                    return new ApertureDefinition_Diamond("Diamond - One line width and height", 1, 1);
                case ApertureDefinitionType.DiamondOver:
                    return new ApertureDefinition_Diamond("Diamond - 20% oversized", 1.2f, 1.2f);
                case ApertureDefinitionType.DiamondOver50:
                    return new ApertureDefinition_Diamond("Diamond - 50% oversized", 1.5f, 1.5f);
                case ApertureDefinitionType.DiamondUnder:
                    return new ApertureDefinition_Diamond("Diamond - 20% undersized", 0.8f, 0.8f);
                case ApertureDefinitionType.DiamondWide:
                    return new ApertureDefinition_Diamond("Diamond - 3 lines wide, 2 lines high", 3, 2);
                case ApertureDefinitionType.Diamond2:
                    return new ApertureDefinition_Diamond("Diamond - 1.75 lines wide, 2 lines high", 1.75f, 2);
                case ApertureDefinitionType.DiamondLorroria:
                    return new ApertureDefinition_Diamond("Diamond - 1 lines wide, 2 lines high Lorroria", 1f, 2);
                case ApertureDefinitionType.Rectangle2_3:
                    return new ApertureDefinition_Square("Rectangle 2/3 line wide", 0.666666f, 1);
                case ApertureDefinitionType.Rectangle2Line:
                    return new ApertureDefinition_Square("Rectangle 1/3 line wide, 2 lines high CalvoNia", 0.333333f, 2);
                case ApertureDefinitionType.RectangleWide:
                    return new ApertureDefinition_Square("Rectangle 3 lines wide", 3, 1);
                case ApertureDefinitionType.Cat1:
                    return new ApertureDefinition_Sinc("Cats eye - 1 lines wide, 1.55 lines high Lorroria", 1f, 1.55f, 1);
                case ApertureDefinitionType.Cat2:
                    return new ApertureDefinition_Sinc("Cats eye - 1.4 lines wide, 1.65 lines high Lorroria", 1.4f, 1.65f, 1);
                case ApertureDefinitionType.Cat3:
                    return new ApertureDefinition_Sinc("Magic Cats eye - 1 lines wide, 6 lines high Lorroria", 1, 6, 3);
                default:
                    return new ApertureDefinition_SlitGraded("Slit - Graded 2 lines high", 2);
            }
        }

        public static ApertureDefinition[] GetAllStandardApertures()
        {
            List<ApertureDefinition> a = new List<ApertureDefinition>();
            // Casting each value to int works because the enum has the default int base; the array
            // has one definition per declared value, in value order.
            foreach (int j in Enum.GetValues(typeof(ApertureDefinitionType)))
                a.Add(ApertureDefinition.Create((ApertureDefinitionType)j));
            return a.ToArray();
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}

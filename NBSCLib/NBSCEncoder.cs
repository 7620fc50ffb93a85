using System;
using System.Drawing;

namespace NBSCLib
{
    /// <summary>
    /// Encodes the frame drawn into BmpOrg into NBSC samples: each line is a sync pulse, a colour
    /// burst on the back porch, then the line's luminance with I and Q in quadrature on the colour
    /// subcarrier. Not wide, the lines are the picture's columns, each scanned bottom to top, the
    /// rightmost column first; wide, they are its rows, each left to right, the top row first.
    /// </summary>
    public class NBSCEncoder : IDisposable
    {
        // The levels leave room for luminance plus chroma (at most 1.334 of the black to white
        // span above black and 0.334 below it), so no sum overflows a short.
        private const double SyncLevel = -32000;
        private const double BlackLevel = -16000;
        private const double WhiteLevel = 20000;
        private const double BurstAmplitude = 0.2 * (WhiteLevel - BlackLevel);

        public NBSCFormat Format { get; }
        public bool Wide { get; }
        /// <summary>
        /// The frame the source draws into: Lines wide and Columns high, or Columns wide and Lines
        /// high when wide.
        /// </summary>
        public Bitmap BmpOrg { get; }
        public int SamplesPerFrame { get; }

        private int samplesPerLine, syncEnd, burstStart, burstEnd, activeStart;
        private long sampleCount;
        private double[,] y, i, q;
        private Bitmap bmpY, bmpI, bmpQ;

        public NBSCEncoder(NBSCFormat format, bool wide)
        {
            Format = format;
            Wide = wide;
            samplesPerLine = (int)(format.FreqSampling / (format.FreqFrameRate * format.Lines));
            SamplesPerFrame = samplesPerLine * format.Lines;
            // A tenth of the line is sync, the next tenth the back porch with the burst in its
            // middle, and the rest the picture.
            syncEnd = samplesPerLine / 10;
            activeStart = samplesPerLine / 5;
            burstStart = syncEnd + (activeStart - syncEnd) / 6;
            burstEnd = activeStart - (activeStart - syncEnd) / 6;
            if (wide)
                BmpOrg = new Bitmap(format.Columns, format.Lines);
            else
                BmpOrg = new Bitmap(format.Lines, format.Columns);
            bmpY = new Bitmap(BmpOrg.Width, BmpOrg.Height);
            bmpI = new Bitmap(BmpOrg.Width, BmpOrg.Height);
            bmpQ = new Bitmap(BmpOrg.Width, BmpOrg.Height);
            y = new double[format.Lines, format.Columns];
            i = new double[format.Lines, format.Columns];
            q = new double[format.Lines, format.Columns];
        }

        /// <summary>
        /// Splits BmpOrg into Y, I and Q by the NTSC matrix, line by line in scan order, and draws
        /// them as grey pictures, I and Q with mid grey for zero.
        /// </summary>
        public void FrameToComponents()
        {
            for (int line = 0; line < Format.Lines; line++)
                for (int px = 0; px < Format.Columns; px++)
                {
                    int bx = Wide ? px : Format.Lines - 1 - line;
                    int by = Wide ? line : Format.Columns - 1 - px;
                    Color c = BmpOrg.GetPixel(bx, by);
                    double r = c.R / 255d, g = c.G / 255d, b = c.B / 255d;
                    y[line, px] = 0.299 * r + 0.587 * g + 0.114 * b;
                    i[line, px] = 0.596 * r - 0.274 * g - 0.322 * b;
                    q[line, px] = 0.211 * r - 0.523 * g + 0.312 * b;
                    // I spans +-0.596 and Q +-0.523, so each fills the grey scale around mid grey.
                    bmpY.SetPixel(bx, by, Grey(y[line, px]));
                    bmpI.SetPixel(bx, by, Grey(0.5 + i[line, px] / 1.192));
                    bmpQ.SetPixel(bx, by, Grey(0.5 + q[line, px] / 1.046));
                }
        }

        private static Color Grey(double v)
        {
            int n = (int)Math.Round(255 * Math.Max(0, Math.Min(1, v)));
            return Color.FromArgb(n, n, n);
        }

        public Bitmap GetBmpO() { return BmpOrg; }
        public Bitmap GetBmpY() { return bmpY; }
        public Bitmap GetBmpI() { return bmpI; }
        public Bitmap GetBmpQ() { return bmpQ; }

        /// <summary>
        /// Fills SamplesPerFrame samples of the components from the last FrameToComponents. With
        /// chromas null the burst and chroma are added into videos; otherwise videos holds sync and
        /// luminance and chromas the burst and chroma. colorOff leaves out burst and chroma.
        /// </summary>
        public void EncodeFrame(bool colorOff, short[] videos, short[] chromas)
        {
            double span = WhiteLevel - BlackLevel;
            double w = 2 * Math.PI * Format.FreqSubcarrier / Format.FreqSampling;
            int activeLength = samplesPerLine - activeStart;
            int n = 0;
            for (int line = 0; line < Format.Lines; line++)
                for (int s = 0; s < samplesPerLine; s++, n++)
                {
                    // The subcarrier's phase follows the sample count from the encoder's start.
                    double phase = w * (sampleCount + n);
                    double luma = BlackLevel, chroma = 0;
                    if (s < syncEnd)
                        luma = SyncLevel;
                    else if (s >= activeStart)
                    {
                        int px = (s - activeStart) * Format.Columns / activeLength;
                        luma += span * y[line, px];
                        chroma = span * (i[line, px] * Math.Cos(phase) + q[line, px] * Math.Sin(phase));
                    }
                    else if (s >= burstStart && s < burstEnd)
                        chroma = BurstAmplitude * Math.Cos(phase);
                    if (colorOff)
                        chroma = 0;
                    if (chromas == null)
                        videos[n] = (short)Math.Round(luma + chroma);
                    else
                    {
                        videos[n] = (short)Math.Round(luma);
                        chromas[n] = (short)Math.Round(chroma);
                    }
                }
            sampleCount += SamplesPerFrame;
        }

        public void Dispose()
        {
            BmpOrg.Dispose();
            bmpY.Dispose();
            bmpI.Dispose();
            bmpQ.Dispose();
        }
    }
}

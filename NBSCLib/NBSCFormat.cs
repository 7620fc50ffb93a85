namespace NBSCLib
{
    /// <summary>
    /// The NBSC raster and its timing: 32 lines of 48 columns (portrait, 3 high to 2 wide), 12.5
    /// frames/s, sampled at 48000 samples/s, so 3840 samples a frame and 120 a line.
    /// </summary>
    public class NBSCFormat
    {
        public int Columns { get; } = 48;
        public int Lines { get; } = 32;
        public double FreqFrameRate { get; } = 12.5;
        public int FreqSampling { get; } = 48000;

        /// <summary>
        /// The colour subcarrier: 59 times half the 400 Hz line rate, so as in NTSC its phase turns
        /// over from one line to the next.
        /// </summary>
        public double FreqSubcarrier { get; } = 11800;
    }
}

namespace NBSCLib
{
    /// <summary>
    /// The player's sync separator and line and frame PLL settings. Every value lies inside the
    /// range its knob in the sync settings window maps.
    /// </summary>
    public class SyncSettings
    {
        public double SyncTipUpdateSpeed { get; set; }
        public double SyncTipDecay { get; set; }
        public double SyncLevel { get; set; }
        public double LineShift { get; set; }
        public double SyncLinePLLSpeed { get; set; }
        public double SyncLinePLLDecay { get; set; }
        public double SyncFramePLLSpeed { get; set; }
        public double SyncFramePLLDecay { get; set; }

        public SyncSettings()
        {
            Reset();
        }

        /// <summary>
        /// Sets the defaults, for a steady signal.
        /// </summary>
        public void Reset()
        {
            SyncTipUpdateSpeed = 0.2;
            SyncTipDecay = 0.03;
            SyncLevel = 0.75;
            LineShift = 0;
            SyncLinePLLSpeed = 0.0002;
            SyncLinePLLDecay = 0.002;
            SyncFramePLLSpeed = 0.02;
            SyncFramePLLDecay = 0.0002;
        }

        /// <summary>
        /// Sets the defaults with faster line and frame PLLs, which follow the wow and flutter of
        /// a tape.
        /// </summary>
        public void ResetTape()
        {
            Reset();
            SyncLinePLLSpeed = 0.0006;
            SyncFramePLLSpeed = 0.06;
        }
    }
}

using LazyWaveStreams;
using NBSCLib;
using ScrapeNBSC.classes;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace ScrapeNBSC
{
    static class Program
    {
        /// <summary>
        /// Options: --screen X Y ZOOM grabs that screen region instead of the colour bars, --wide
        /// scans rows instead of columns, --invert inverts the video, --chroma puts the chroma on
        /// channel 2 instead of into the video on channel 0, --sound FILE plays a mono 16-bit
        /// 48 kHz WAV on channel 1.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool wide = Array.IndexOf(args, "--wide") >= 0;
            bool chroma = Array.IndexOf(args, "--chroma") >= 0;
            var format = new NBSCFormat();
            IVideoSource source = new VideoSourceTestCard(wide, format, new TestCardColorBars());
            int i = Array.IndexOf(args, "--screen");
            if (i >= 0)
                source = new VideoSourceScreenGrab(wide, format)
                {
                    ScreenPoint = new Point(int.Parse(args[i + 1]), int.Parse(args[i + 2])),
                    Zoom = double.Parse(args[i + 3], CultureInfo.InvariantCulture)
                };
            LazyWaveReader sound = null;
            i = Array.IndexOf(args, "--sound");
            if (i >= 0)
            {
                try
                {
                    sound = new LazyWaveReader(args[i + 1]);
                    if (sound.Channels != 1 || sound.BitsPerSample != 16 || sound.SamplesPerSecond != format.FreqSampling)
                    {
                        sound.Close();
                        throw new ArgumentException("Only mono 16-bit " + format.FreqSampling + " Hz WAV files can be played");
                    }
                }
                catch (Exception e) when (e is IOException || e is ArgumentException || e is UnauthorizedAccessException)
                {
                    MessageBox.Show(args[i + 1] + ": " + e.Message, "ScrapeNBSC");
                    return;
                }
            }
            var queue = new OutputWaveWriterBufferQ((short)(chroma ? 3 : 2));
            using (sound)
            using (var soundCard = new SoundCard(queue, format.FreqSampling))
            using (var processor = new VideoProcessor(new NBSCEncoder(format, wide), source, sound, queue,
                Array.IndexOf(args, "--invert") >= 0, 0, 1, (short)(chroma ? 2 : -1)))
                Application.Run(new MainForm(processor));
        }
    }
}

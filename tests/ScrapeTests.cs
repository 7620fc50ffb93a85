/*
 * Tests the ScrapeNBSC side end to end. A processor fed the colour bars fills the output queue,
 * and the tests split it by channel and check each line against the encoder's timing. The encoder
 * alone is checked for scan order, burst and hue phase. The screen grab, preview window and entry
 * point run on the real message loop, with a time limit.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LazyWaveStreams;
using NBSCLib;
using ScrapeNBSC;
using ScrapeNBSC.classes;
using Xunit;

namespace Tests
{
    public class ScrapeTests
    {
        /// <summary>
        /// The line timing NBSCEncoder derives from 120 samples a line: sync ends at 120/10 = 12,
        /// and the picture starts at 120/5 = 24. The burst runs from 12 + 12/6 = 14 to 24 - 2 = 22.
        /// </summary>
        const int Line = 120, Sync = 12, Active = 24, BurstStart = 14, BurstEnd = 22;
        static readonly NBSCFormat format = new NBSCFormat();
        /// <summary>
        /// The bars' luminance from white to black, 0.299 R + 0.587 G + 0.114 B; yellow, for
        /// example, is 0.299 + 0.587 = 0.886.
        /// </summary>
        static readonly double[] barLuma = { 1, 0.886, 0.701, 0.587, 0.413, 0.299, 0.114, 0 };

        static void WaitFor(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            // Pumps window messages so timers and paints run, and gives up silently after 5 s,
            // leaving the assertion that follows to fail.
            while (!done() && clock.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static VideoProcessor BarsProcessor(OutputWaveWriterBufferQ queue, ILazyWaveReader sound, bool invert, short chromaIndex, bool wide = false)
        {
            var source = new VideoSourceTestCard(wide, format, new TestCardColorBars());
            // Channel 0 takes the video and channel 1 the sound; a chromaIndex of -1 keeps the
            // chroma in the video.
            return new VideoProcessor(new NBSCEncoder(format, wide), source, sound, queue, invert, 0, 1, chromaIndex);
        }

        /// <summary>Takes one frame off the queue, split into its channels.</summary>
        static short[][] Frame(OutputWaveWriterBufferQ queue)
        {
            int frame = 3840;
            WaitFor(() => queue.BufferedCount >= frame);
            var bytes = new byte[frame * queue.Channels * 2];
            queue.Read(bytes, 0, bytes.Length);
            var all = new short[frame * queue.Channels];
            Buffer.BlockCopy(bytes, 0, all, 0, bytes.Length);
            // The samples are interleaved, so sample i belongs to channel i mod Channels.
            return Enumerable.Range(0, queue.Channels).Select(c => all.Where((v, i) => i % queue.Channels == c).ToArray()).ToArray();
        }

        static short[] Part(short[] samples, int line, int from, int to)
        {
            return samples.Skip(line * Line + from).Take(to - from).ToArray();
        }

        [Fact]
        public void ProcessorSendsSyncTheBarsAndTheSoundFromTheWaveFile()
        {
            string path = Path.GetTempFileName();
            // The sound file counts up from -5000, so the first frame's sound channel must read
            // -5000 to -1161.
            using (var w = new LazyWaveWriter(path, 48000, 1, 16))
                for (int i = 0; i < 20000; i++)
                    w.Write(0, (short)(i - 5000));
            var queue = new OutputWaveWriterBufferQ(2);
            short[][] frame;
            using (var sound = new LazyWaveReader(path))
            using (BarsProcessor(queue, sound, false, -1))
                frame = Frame(queue);
            for (int line = 0; line < 32; line++)
            {
                Assert.All(Part(frame[0], line, 0, Sync), v => Assert.Equal(-32000, v));
                // Not wide, line 0 is the rightmost column, so the bars come black first.
                double luma = -16000 + 36000 * barLuma[7 - line / 4];
                // A bar's chroma mostly averages out over its 96 samples, so the mean lands within
                // 800 of -16000 + 36000 Y; yellow, for example, gives 15896.
                Assert.InRange(Part(frame[0], line, Active, Line).Average(v => (double)v), luma - 800, luma + 800);
                Assert.NotEqual(0, Part(frame[0], line, BurstStart, BurstEnd).Max(v => Math.Abs(v + 16000)));
            }
            Assert.All(Part(frame[0], 31, Active, Line), v => Assert.Equal(20000, v));
            Assert.True(Part(frame[0], 27, Active, Line).Distinct().Count() > 2);
            Assert.Equal(Enumerable.Range(-5000, 3840).Select(i => (short)i), frame[1]);
        }

        [Fact]
        public void ChromaChannelHoldsBurstAndChromaAndInvertingNegatesTheVideo()
        {
            var queue = new OutputWaveWriterBufferQ(3);
            short[][] frame;
            using (BarsProcessor(queue, null, true, 2))
                frame = Frame(queue);
            // Inverting negates each sample: sync -32000 becomes 32000, and yellow's luma 15896
            // becomes -15896. No chroma is added, since the chroma has its own channel.
            Assert.All(Part(frame[0], 0, 0, Sync), v => Assert.Equal(32000, v));
            Assert.All(Part(frame[0], 27, Active, Line), v => Assert.Equal(-15896, v));
            Assert.All(frame[1], v => Assert.Equal(0, v));
            Assert.NotEqual(0, Part(frame[2], 0, BurstStart, BurstEnd).Max(v => Math.Abs(v)));
            Assert.All(Part(frame[2], 0, 0, BurstStart).Concat(Part(frame[2], 31, Active, Line)), v => Assert.Equal(0, v));
            Assert.NotEqual(0, Part(frame[2], 27, Active, Line).Max(v => Math.Abs(v)));
        }

        [Fact]
        public void QueueRefusesChannelsPastItsCountAndStopsAtThreeFramesWithoutAPlayer()
        {
            var queue = new OutputWaveWriterBufferQ(2);
            // A chroma channel of 2, or a video channel of 2, lies past a two-channel queue and is
            // refused.
            Assert.Throws<ArgumentException>(() => new VideoProcessor(new NBSCEncoder(format, false), null, null, queue, false, 0, 1, 2));
            Assert.Throws<ArgumentException>(() => new VideoProcessor(new NBSCEncoder(format, false), null, null, queue, false, 2, 1, -1));
            using (BarsProcessor(queue, null, false, -1))
            {
                // With nothing reading it, the queue fills to three frames, 11520 sample frames,
                // and stops; taking one frame lets it refill to three.
                Thread.Sleep(800);
                Assert.Equal(3 * 3840, queue.BufferedCount);
                Frame(queue);
                Thread.Sleep(300);
                Assert.Equal(3 * 3840, queue.BufferedCount);
            }
            // Four frames of bytes at 4 bytes a sample frame, preset to 1: the three queued frames
            // come out, and the fourth is filled with zero silence.
            var bytes = Enumerable.Repeat((byte)1, 4 * 3840 * 4).ToArray();
            queue.Read(bytes, 0, bytes.Length);
            Assert.Equal(0, queue.BufferedCount);
            Assert.All(bytes.Skip(3 * 3840 * 4), b => Assert.Equal(0, b));
        }

        static double Phase(short[] c, int line, int from, int to)
        {
            // Correlates the samples with the subcarrier at each sample's index from the frame
            // start, which for a fresh encoder matches its phase, and returns the angle.
            double w = 2 * Math.PI * format.FreqSubcarrier / format.FreqSampling, re = 0, im = 0;
            for (int s = from; s < to; s++)
            {
                re += c[line * Line + s] * Math.Cos(w * (line * Line + s));
                im += c[line * Line + s] * Math.Sin(w * (line * Line + s));
            }
            return Math.Atan2(im, re);
        }

        static double Turn(double a)
        {
            // The angle's distance from a whole turn, between 0 and π.
            return Math.Abs(Math.IEEERemainder(a, 2 * Math.PI));
        }

        [Fact]
        public void GreyHasNoChromaAndHuesDifferInPhaseAgainstTheBurst()
        {
            using (var e = new NBSCEncoder(format, true))
            {
                using (var g = Graphics.FromImage(e.BmpOrg))
                {
                    g.Clear(Color.Gray);
                    g.FillRectangle(Brushes.Red, 0, 1, 48, 1);
                    g.FillRectangle(Brushes.Lime, 0, 2, 48, 1);
                    g.FillRectangle(Brushes.Blue, 0, 3, 48, 1);
                }
                e.FrameToComponents();
                short[] v = new short[e.SamplesPerFrame], c = new short[e.SamplesPerFrame];
                e.EncodeFrame(false, v, c);
                Assert.All(Part(c, 0, 0, BurstStart).Concat(Part(c, 0, BurstEnd, Line)), s => Assert.Equal(0, s));
                Assert.NotEqual(0, Part(c, 0, BurstStart, BurstEnd).Max(s => Math.Abs(s)));
                // Each hue's phase is measured against the burst on its own line; red must lie at
                // least 1.5 rad from lime and from blue.
                double red = Phase(c, 1, Active, Line) - Phase(c, 1, BurstStart, BurstEnd);
                double green = Phase(c, 2, Active, Line) - Phase(c, 2, BurstStart, BurstEnd);
                Assert.InRange(Turn(red - green), 1.5, Math.PI);
                Assert.InRange(Turn(red - (Phase(c, 3, Active, Line) - Phase(c, 3, BurstStart, BurstEnd))), 1.5, Math.PI);
            }
        }

        [Fact]
        public void ScanRunsColumnsBottomUpRightmostFirstOrRowsWhenWideAndColourOffDropsTheBurst()
        {
            foreach (bool wide in new[] { false, true })
                using (var e = new NBSCEncoder(format, wide))
                {
                    using (var g = Graphics.FromImage(e.BmpOrg))
                    {
                        g.Clear(Color.Black);
                        if (wide)
                            g.FillRectangle(Brushes.White, 0, 0, 24, 1);
                        else
                            g.FillRectangle(Brushes.White, 31, 24, 1, 24);
                    }
                    e.FrameToComponents();
                    short[] v = new short[e.SamplesPerFrame], c = new short[e.SamplesPerFrame];
                    e.EncodeFrame(true, v, c);
                    // The 96 active samples cover 48 pixels, two samples a pixel, so 24 white
                    // pixels fill samples 24 to 71.
                    Assert.All(Part(v, 0, Active, Active + 48), s => Assert.Equal(20000, s));
                    Assert.All(Part(v, 0, Active + 48, Line).Concat(Part(v, 1, Active, Line)), s => Assert.Equal(-16000, s));
                    // With colour off, the chroma channel holds neither burst nor chroma.
                    Assert.All(c, s => Assert.Equal(0, s));
                }
        }

        [Fact]
        public void ScreenGrabCopiesTheRegionScaledIntoTheFrame()
        {
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), BackColor = Color.Blue })
            {
                form.ClientSize = new Size(200, 200);
                form.Show();
                var grab = new VideoSourceScreenGrab(false, format) { ScreenPoint = form.PointToScreen(Point.Empty), Zoom = 2 };
                using (var bmp = new Bitmap(32, 48))
                {
                    // The first call only captures; each later one draws the capture before.
                    grab.GrabFrame(bmp);
                    // An untouched bitmap is transparent black, ToArgb 0, so nothing has been
                    // drawn yet.
                    Assert.Equal(0, bmp.GetPixel(16, 24).ToArgb());
                    WaitFor(() =>
                    {
                        grab.GrabFrame(bmp);
                        // Repeats the grab until the blue client area shows at both corners of the
                        // frame.
                        return Near(bmp.GetPixel(0, 0), Color.Blue) && Near(bmp.GetPixel(31, 47), Color.Blue);
                    });
                    Assert.True(Near(bmp.GetPixel(0, 0), Color.Blue));
                    Assert.True(Near(bmp.GetPixel(31, 47), Color.Blue));
                }
            }
        }

        static bool Near(Color a, Color b)
        {
            return Math.Abs(a.R - b.R) <= 2 && Math.Abs(a.G - b.G) <= 2 && Math.Abs(a.B - b.B) <= 2;
        }

        static Bitmap Screen(Form form)
        {
            // Reads the client area back from the screen, so the test sees what the form actually
            // painted.
            var bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
            using (var g = Graphics.FromImage(bmp))
                g.CopyFromScreen(form.PointToScreen(Point.Empty), Point.Empty, bmp.Size);
            return bmp;
        }

        [Fact]
        public void PreviewPaintsFourPicturesInARowOrTwoByTwoWhenTall()
        {
            var queue = new OutputWaveWriterBufferQ(2);
            using (var processor = BarsProcessor(queue, null, false, -1))
            using (var form = new ScrapeNBSC.MainForm(processor) { StartPosition = FormStartPosition.Manual, Location = new Point(50, 50) })
            {
                form.Show();
                // 384x144 gives four 96x144 panels; the yellow bar is the frame's columns 4 to 7.
                var yellow = new[] { Color.Yellow, Color.FromArgb(226, 226, 226), Color.FromArgb(196, 196, 196), Color.FromArgb(52, 52, 52) };
                Func<Bitmap, Point[], bool> shows = (bmp, at) => Enumerable.Range(0, 4).All(p => Near(bmp.GetPixel(at[p].X, at[p].Y), yellow[p]));
                var row = new[] { new Point(18, 72), new Point(114, 72), new Point(210, 72), new Point(306, 72) };
                WaitFor(() => { using (var bmp = Screen(form)) return shows(bmp, row); });
                using (var bmp = Screen(form))
                    Assert.True(shows(bmp, row));
                // 200x700 gives 50x75 panels, which fit four high, so they double into a 2x2 grid.
                form.ClientSize = new Size(200, 700);
                var grid = new[] { new Point(18, 75), new Point(18, 225), new Point(118, 75), new Point(118, 225) };
                WaitFor(() => { using (var bmp = Screen(form)) return shows(bmp, grid); });
                using (var bmp = Screen(form))
                    Assert.True(shows(bmp, grid));
            }
        }

        [Fact]
        public void ProgramRunsTheWindowAndSendsTheSignalToTheSoundCard()
        {
            string path = Path.GetTempFileName();
            // Set before the program starts, so its SoundCard writes what it plays to this file.
            Environment.SetEnvironmentVariable("NBSC_SOUNDOUT", path);
            // Runs the real entry point on its own thread, with wide scanning and the chroma on
            // channel 2.
            var program = new Thread(() => typeof(ScrapeNBSC.MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "--wide", "--chroma" } }));
            program.Start();
            Form form = null;
            WaitFor(() => (form = Application.OpenForms.OfType<ScrapeNBSC.MainForm>().FirstOrDefault()) != null);
            Thread.Sleep(500);
            // The form belongs to the program's thread, so it is closed there. Closing ends
            // Application.Run, and the using blocks then dispose the sound card, which closes the
            // file.
            form.Invoke(new Action(form.Close));
            Assert.True(program.Join(5000));
            Environment.SetEnvironmentVariable("NBSC_SOUNDOUT", null);
            using (var r = new LazyWaveReader(path))
            {
                Assert.Equal(3, r.Channels);
                var video = new short[r.Length];
                // Each step reads channel 0 and skips channels 1 and 2, moving one sample frame at
                // a time.
                for (int i = 0; i < video.Length; i++)
                {
                    video[i] = r.Read(0);
                    r.Skip(1, 1);
                    r.Skip(2, 1);
                }
                // From the first sync-level sample, a whole frame must follow: 32 lines, each
                // starting with sync 120 samples after the last.
                int start = Array.IndexOf(video, (short)-32000);
                Assert.InRange(start, 0, video.Length - 3840);
                for (int line = 0; line < 32; line++)
                    Assert.Equal(-32000, video[start + line * Line]);
            }
        }
    }
}

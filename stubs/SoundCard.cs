// Stand-in for the sound card, a device these machines lack. It plays an OutputWaveWriterBufferQ
// on its own thread, taking its samples at the real-time rate from when a tenth of a second is
// queued, and when the environment variable NBSC_SOUNDOUT names a file, it writes what it took
// there as a WAV through LazyWaveWriter.
using LazyWaveStreams;
using ScrapeNBSC.classes;
using System;
using System.Diagnostics;
using System.Threading;

namespace ScrapeNBSC
{
    public class SoundCard : IDisposable
    {
        private OutputWaveWriterBufferQ source;
        private int samplesPerSecond;
        private LazyWaveWriter writer;
        private Thread thread;
        private volatile bool stop;

        public SoundCard(OutputWaveWriterBufferQ source, int samplesPerSecond)
        {
            this.source = source;
            this.samplesPerSecond = samplesPerSecond;
            string file = Environment.GetEnvironmentVariable("NBSC_SOUNDOUT");
            if (!string.IsNullOrEmpty(file))
                writer = new LazyWaveWriter(file, samplesPerSecond, source.Channels, 16);
            thread = new Thread(Play) { IsBackground = true };
            thread.Start();
        }

        private void Play()
        {
            // As a sound card fills its buffer before it plays, the clock starts only once a tenth
            // of a second of sample frames is queued.
            while (!stop && source.BufferedCount < samplesPerSecond / 10)
                Thread.Sleep(1);
            Stopwatch clock = Stopwatch.StartNew();
            long played = 0;
            while (!stop)
            {
                Thread.Sleep(10);
                long due = clock.ElapsedMilliseconds * samplesPerSecond / 1000;
                byte[] bytes = new byte[(due - played) * source.Channels * source.BytesPerSample];
                source.Read(bytes, 0, bytes.Length);
                played = due;
                if (writer != null)
                    for (int n = 0; n < bytes.Length; n += 2)
                        writer.Write(n / 2 % source.Channels, BitConverter.ToInt16(bytes, n));
            }
        }

        public void Dispose()
        {
            stop = true;
            thread.Join();
            writer?.Close();
        }
    }
}

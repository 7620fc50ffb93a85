/*
 * Runs a background thread that, once per frame period, fills the encoder's source bitmap from the
 * video source, splits it into components, stores copies of the original and Y/I/Q bitmaps for
 * preview, and, when a destination exists, encodes the frame as interleaved 16-bit samples written
 * to the wave buffer. The constructor checks the channel indices and starts the thread, so the
 * processor is running as soon as it is built. Preview, called from another thread, draws the
 * latest copies; both sides share those bitmaps and a ready flag under one lock. Dispose stops the
 * loop and releases the copies and the encoder.
 */
using LazyWaveStreams;
using NBSCLib;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;

namespace ScrapeNBSC.classes
{
    public class VideoProcessor : IDisposable
    {
        public NBSCEncoder Encoder { get; }
        public IVideoSource VideoSource { get; }
        public IWaveWriterBuffer Destination { get; }
        public ILazyWaveReader SoundIn { get; }
        public int VideoIndex { get; }
        public int SoundIndex { get; }
        public int ChromaIndex { get; }
        public bool InvertVideo { get; }

        /// <summary>
        /// Guards prevReady and the four preview bitmaps, which the processing thread replaces and
        /// Preview draws.
        /// </summary>
        private object lockPrevs = new();

        public VideoProcessor(NBSCEncoder encoder, IVideoSource source, ILazyWaveReader soundIn, IWaveWriterBuffer destination, bool invertVideo, short videoIndex, short soundIndex, short chromaIndex)
        {
            this.Encoder = encoder;
            this.VideoSource = source;
            this.Destination = destination;
            this.InvertVideo = invertVideo;
            this.VideoIndex = videoIndex;
            this.SoundIndex = soundIndex;
            this.ChromaIndex = chromaIndex;
            this.SoundIn = soundIn;
            // Only the upper bound is checked; a negative sound or chroma index leaves that
            // channel out in ProcessMain.
            if (destination != null)
            {
                var chs = destination.Channels;
                if (videoIndex >= chs)
                    throw new ArgumentException("Channel out of range", "videoIndex");
                if (soundIndex >= chs)
                    throw new ArgumentException("Channel out of range", "soundIndex");
                if (chromaIndex >= chs)
                    throw new ArgumentException("Channel out of range", "chromaIndex");
            }
            // The token is captured before the thread starts, so ProcessMain can poll it from its
            // first pass.
            tokenSource = new CancellationTokenSource();
            token = tokenSource.Token;

            // Every property is assigned above before the thread starts, so ProcessMain never sees
            // them unset.
            processThread = new Thread(ProcessMain);
            processThread.Start();
        }

        /// <summary>
        /// Copies the pixels, and copies the palette only when the original has entries; a bitmap
        /// without palette entries keeps the clone as it was constructed.
        /// </summary>
        protected Bitmap BitmapClone(Bitmap org)
        {
            var result = new Bitmap(org);
            var pal = org.Palette;
            int palcnt = pal == null ? 0 : pal.Entries.Count();
            if (palcnt > 0)
            {
                result.Palette = org.Palette;
            }
            return result;
        }

        private Thread processThread;
        private CancellationTokenSource tokenSource;
        private CancellationToken token;

        /// <summary>
        /// Set after each new set of copies and cleared by Preview, so a Preview call that is not
        /// forced draws only when a new frame exists.
        /// </summary>
        private bool prevReady;
        private Bitmap prevOrg;
        private Bitmap prevY;
        private Bitmap prevI;
        private Bitmap prevQ;

        protected void ProcessMain()
        {
            // Frame period in whole milliseconds, truncated: at a rate of 29.97, 1000 / 29.97 =
            // 33.37 gives 33, so frames are scheduled about 30.3 times a second.
            int duration = (int)(1000.0 / Encoder.Format.FreqFrameRate);
            // tm0 is the scheduled start of the next frame. It advances by duration rather than
            // resetting to the current time, so a slow frame makes the next ones start with no
            // sleep until the schedule catches up.
            int tm0 = Environment.TickCount;
            while (!token.IsCancellationRequested)
            {
                int tm1 = Environment.TickCount;
                // The int subtraction still gives the right gap when TickCount wraps around.
                int wait = tm0 - tm1;
                if (wait > 0)
                    Thread.Sleep(wait);
                tm0 += duration;

                // With no source, the encoder's bitmap keeps whatever it already held.
                VideoSource?.GrabFrame(Encoder.BmpOrg);
                // Runs after the grab and before the copies below are taken from the encoder.
                Encoder.FrameToComponents();
                lock(lockPrevs)
                {
                    // The old copies are disposed before they are replaced; the clones are owned
                    // here and are freed here or in Dispose.
                    if (prevOrg != null)
                        prevOrg.Dispose();
                    prevOrg = null;
                    if (prevY != null)
                        prevY.Dispose();
                    prevY = null;
                    if (prevI != null)
                        prevI.Dispose();
                    prevI = null;
                    if (prevQ != null)
                        prevQ.Dispose();
                    prevQ = null;
                    prevReady = true;
                    prevOrg = BitmapClone(Encoder.GetBmpO());
                    prevY = BitmapClone(Encoder.GetBmpY());
                    prevI = BitmapClone(Encoder.GetBmpI());
                    prevQ = BitmapClone(Encoder.GetBmpQ());
                }
                if (Destination != null)
                {
                    // Only OutputWaveWriterBufferQ reports a count; any other destination gives 0
                    // and gets every frame. With 1000 samples per frame, a count of 3000 or more
                    // makes the loop skip the encoding and the write for this frame, and the
                    // timing continues unchanged.
                    if (((Destination as OutputWaveWriterBufferQ)?.BufferedCount ?? 0) < Encoder.SamplesPerFrame * 3)//溜まりすぎていたら追加しない
                    {
                        var channels = Destination.Channels;
                        // The chroma array exists only when a chroma channel is used; otherwise
                        // EncodeFrame receives null.
                        short[] videos = new short[Encoder.SamplesPerFrame];
                        short[] chromas = null;
                        if (ChromaIndex >= 0)
                            chromas = new short[Encoder.SamplesPerFrame];
                        Encoder.EncodeFrame(false, videos, chromas);
                        // Samples are interleaved: with 3 channels and indices 0, 1 and 2, sample
                        // i goes to buffer[3i], buffer[3i+1] and buffer[3i+2]. Channels that no
                        // index names stay zero.
                        short[] buffer = new short[Encoder.SamplesPerFrame * channels];
                        int index = 0;
                        for (int i = 0; i < Encoder.SamplesPerFrame; i++)
                        {
                            // Inversion negates each sample; under the unchecked cast, -32768
                            // stays -32768.
                            if (InvertVideo)
                                buffer[index + VideoIndex] = (short)(-videos[i]);
                            else
                                buffer[index + VideoIndex] = videos[i];

                            if (SoundIndex >= 0)
                            {
                                // One sound sample is read for each output sample, so the sound
                                // input advances in step with the encoded video.
                                if (SoundIn != null)
                                    buffer[index + SoundIndex] = SoundIn.Read(0);
                                else
                                    buffer[index + SoundIndex] = 0;
                            }
                            if (ChromaIndex >= 0)
                            {
                                if (InvertVideo)
                                    buffer[index + ChromaIndex] = (short)(-chromas[i]);
                                else
                                    buffer[index + ChromaIndex] = chromas[i];
                            }
                            index += channels;
                        }
                        // Byte count is BytesPerSample × samples × channels, for example 2 × 1000
                        // × 3 = 6000; BlockCopy takes the shorts' bytes in memory order.
                        var bytes = Destination.BytesPerSample * Encoder.SamplesPerFrame * channels;
                        var bytebuffer = new byte[bytes];
                        Buffer.BlockCopy(buffer, 0, bytebuffer, 0, bytes);
                        Destination.Write(bytebuffer);
                    }
                }
            }
        }

        public void Preview(bool forcePreviewUpdate, nint handle, Rectangle rectangle)
        {
            lock (lockPrevs)
            {
                if (!forcePreviewUpdate && !prevReady)//トレイ移行など、プレビューされない場合は何もしない
                    return;

                using (Graphics g = Graphics.FromHwnd(handle))
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    int w, h;
                    bool twoRows = false;
                    var cols = Encoder.Format.Columns;
                    var lines = Encoder.Format.Lines;
                    //4分割で描く
                    if (Encoder.Wide)
                    {
                        // Four panes of cols × lines must fit across the width and within the
                        // height. With 640 × 480 in a 1280 × 300 rectangle, scale = min(0.5,
                        // 0.625) = 0.5, giving 320 × 240 panes.
                        double scale = Math.Min(rectangle.Width / (cols * 4.0), (double)rectangle.Height / lines);
                        w = (int)(cols * scale);
                        h = (int)(lines * scale);
                    }
                    else
                    {
                        // When not wide, each pane is lines wide and cols tall.
                        double scale = Math.Min(rectangle.Width / (lines * 4.0), (double)rectangle.Height / cols);
                        w = (int)(lines * scale);
                        h = (int)(cols * scale);
                    }
                    // If four pane heights fit, a 2×2 grid at double size is used instead. It
                    // still fits, since 2w equals the 4w that already fit the width. For 640 × 480
                    // in 800 × 1000, panes grow from 200 × 150 to 400 × 300.
                    if (h * 4 < rectangle.Height)
                    {
                        h *= 2;
                        w *= 2;
                        twoRows = true;
                    }
                    if (twoRows)
                    {
                        if (prevOrg != null)
                        {
                            g.DrawImage(prevOrg, new Rectangle(rectangle.Left, rectangle.Top, w, h));
                        }
                        if (prevY != null)
                        {
                            g.DrawImage(prevY, new Rectangle(rectangle.Left, rectangle.Top + h, w, h));
                        }
                        if (prevI != null)
                        {
                            g.DrawImage(prevI, new Rectangle(rectangle.Left + w, rectangle.Top, w, h));
                        }
                        if (prevQ != null)
                        {
                            g.DrawImage(prevQ, new Rectangle(rectangle.Left + w, rectangle.Top + h, w, h));
                        }
                    }
                    else
                    {
                        if (prevOrg != null)
                        {
                            g.DrawImage(prevOrg, new Rectangle(rectangle.Left, rectangle.Top, w, h));
                        }
                        if (prevY != null)
                        {
                            g.DrawImage(prevY, new Rectangle(rectangle.Left + w, rectangle.Top, w, h));
                        }
                        if (prevI != null)
                        {
                            g.DrawImage(prevI, new Rectangle(rectangle.Left + w * 2, rectangle.Top, w, h));
                        }
                        if (prevQ != null)
                        {
                            g.DrawImage(prevQ, new Rectangle(rectangle.Left + w * 3, rectangle.Top, w, h));
                        }
                    }
                }
                // Cleared only after drawing, so the next Preview call that is not forced waits
                // for a new frame.
                prevReady = false;
            }
        }

        #region IDisposable Support
        private bool disposedValue;

        /// <summary>
        /// Cancels the loop and waits up to one second for the thread, then disposes the copies and
        /// the encoder. disposedValue makes any later call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    tokenSource.Cancel();
                    processThread.Join(1000);
                    processThread = null;
                    if (prevOrg != null)
                        prevOrg.Dispose();
                    prevOrg = null;
                    if (prevY != null)
                        prevY.Dispose();
                    prevY = null;
                    if (prevI != null)
                        prevI.Dispose();
                    prevI = null;
                    if (prevQ != null)
                        prevQ.Dispose();
                    prevQ = null;
                    if (Encoder != null)
                        Encoder.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。コードをクリーンアップするメソッド 'Dispose(bool disposing)' 内に記述します
            Dispose(disposing: true);
        }
        #endregion
    }
}

using LazyWaveStreams;
using System.Collections.Generic;

namespace ScrapeNBSC.classes
{
    /// <summary>
    /// A thread-safe queue of interleaved 16-bit sample frames: the processor writes to it and the
    /// sound card plays from it.
    /// </summary>
    public class OutputWaveWriterBufferQ : IWaveWriterBuffer
    {
        private Queue<byte> queue = new();

        public short Channels { get; }
        public short BytesPerSample { get { return 2; } }

        /// <summary>
        /// The number of whole sample frames queued.
        /// </summary>
        public int BufferedCount
        {
            get
            {
                lock (queue)
                    return queue.Count / (Channels * BytesPerSample);
            }
        }

        public OutputWaveWriterBufferQ(short channels)
        {
            Channels = channels;
        }

        public void Write(byte[] data)
        {
            lock (queue)
                foreach (byte b in data)
                    queue.Enqueue(b);
        }

        /// <summary>
        /// The player's read: takes the oldest count bytes into buffer, with silence for what is
        /// not queued.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (queue)
                for (int n = 0; n < count; n++)
                    buffer[offset + n] = queue.Count > 0 ? queue.Dequeue() : (byte)0;
            return count;
        }
    }
}

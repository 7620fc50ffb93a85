/*
 * Tests round-trip samples through LazyWaveWriter and LazyWaveReader using temporary files. Each
 * writer is disposed before the same path is reopened for reading. The tests check header
 * properties, per-channel sample values, positioning, Rewrite repetition, reads past the end, and
 * rejection of headers other than 8- or 16-bit integer PCM.
 */
using System;
using System.IO;
using System.Text;
using LazyWaveStreams;
using Xunit;

namespace Tests
{
    public class WaveTests
    {
        /// <summary>
        /// Channel 0 gets i and channel 1 gets -i, so the expected value of any frame follows from
        /// its index alone.
        /// </summary>
        static string Write16(int frames)
        {
            string path = Path.GetTempFileName();
            using (var w = new LazyWaveWriter(path, 48000, 2, 16))
                for (int i = 0; i < frames; i++)
                {
                    w.Write(0, (short)i);
                    w.Write(1, (short)-i);
                }
            return path;
        }

        [Fact]
        public void SixteenBitFileReadsBackEverySampleWithTheTail()
        {
            string path = Write16(5000);
            // The extra read handle stays open, so the reader is expected to open a file that
            // another handle is already reading.
            using (File.OpenRead(path))
            using (var r = new LazyWaveReader(path))
            {
                Assert.Equal(2, r.Channels);
                Assert.Equal(16, r.BitsPerSample);
                Assert.Equal(48000, r.SamplesPerSecond);
                Assert.Equal(5000, r.Length);
                for (int i = 0; i < 5000; i++)
                {
                    Assert.Equal((short)i, r.Read(0));
                    Assert.Equal((short)-i, r.Read(1));
                }
                // EOF is expected only after exactly Length frames have been read from every
                // channel.
                Assert.True(r.EOF);
            }
        }

        [Fact]
        public void EightBitKeepsTheHighByteUnsigned()
        {
            string path = Path.GetTempFileName();
            using (var w = new LazyWaveWriter(path, 8000, 1, 8))
            {
                // In 8-bit mode the high byte is kept as unsigned: 0x1234 reads back as 0x12, and
                // -256 (0xFF00) reads back as 0xFF.
                w.Write(0, 0x1234);
                w.Write(0, -256);
            }
            // 46 bytes is the 44-byte canonical WAV header plus two one-byte samples.
            Assert.Equal(46, new FileInfo(path).Length);
            using (var r = new LazyWaveReader(path))
            {
                Assert.Equal(8, r.BitsPerSample);
                Assert.Equal(0x12, r.Read(0));
                Assert.Equal(0xFF, r.Read(0));
            }
        }

        [Fact]
        public void RewriteRepeatsTheLastSamplesOfOneChannel()
        {
            string path = Path.GetTempFileName();
            using (var w = new LazyWaveWriter(path, 48000, 2, 16))
            {
                for (short i = 1; i <= 3; i++)
                    w.Write(0, i);
                // Rewrite(0, 2) appends channel 0's last two samples again, so 1,2,3 becomes
                // 1,2,3,2,3. Channel 1 also has five values, so Length is 5.
                w.Rewrite(0, 2);
                for (short i = 1; i <= 5; i++)
                    w.Write(1, (short)(10 * i));
            }
            using (var r = new LazyWaveReader(path))
            {
                Assert.Equal(5, r.Length);
                foreach (short v in new short[] { 1, 2, 3, 2, 3 })
                    Assert.Equal(v, r.Read(0));
                Assert.Equal(10, r.Read(1));
            }
            // Reopening the path replaces the earlier file. Rewriting 1500 of 3000 samples should
            // copy samples 1500..2999 into frames 3000..4499, so frame i past 3000 reads i-1500.
            using (var w = new LazyWaveWriter(path, 48000, 1, 16, 4096))
            {
                for (short i = 0; i < 3000; i++)
                    w.Write(0, i);
                w.Rewrite(0, 1500);
            }
            using (var r = new LazyWaveReader(path))
                for (int i = 0; i < 4500; i++)
                    Assert.Equal(i < 3000 ? i : i - 1500, r.Read(0));
        }

        [Fact]
        public void SeekSkipAndPositionMoveByFrames()
        {
            string path = Write16(5000);
            using (var r = new LazyWaveReader(path))
            {
                // Skip advances only channel 0, so channel 1 still reads frame 0.
                r.Skip(0, 1000);
                Assert.Equal(1000, r.GetPosition(0));
                Assert.Equal(0, r.GetPosition(1));
                Assert.Equal(1000, r.Read(0));
                Assert.Equal(0, r.Read(1));
                // Seek moves every channel to frame 4000, unlike Skip.
                r.Seek(4000);
                Assert.Equal(4000, r.GetPosition(1));
                Assert.Equal(-4000, r.Read(1));
                Assert.Equal(4000, r.Read(0));
            }
        }

        [Fact]
        public void PastTheEndOfAWrappedRingReadsZero()
        {
            string path = Write16(5000);
            using (var r = new LazyWaveReader(path, 4096))
            {
                for (int i = 0; i < 5000; i++)
                {
                    Assert.Equal((short)i, r.Read(0));
                    Assert.Equal((short)-i, r.Read(1));
                }
                // Reading 2000 frames beyond Length is expected to yield 0 on both channels rather
                // than throw.
                for (int i = 0; i < 2000; i++)
                {
                    Assert.Equal(0, r.Read(0));
                    Assert.Equal(0, r.Read(1));
                }
            }
        }

        /// <summary>
        /// Builds a mono 48000 Hz header with a 16-byte fmt chunk, zero RIFF and data sizes, and 8
        /// trailing bytes. Byte rate and block align are derived from bits.
        /// </summary>
        static string Header(string riff, short format, short bits)
        {
            string path = Path.GetTempFileName();
            using (var bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(Encoding.ASCII.GetBytes(riff + "\0\0\0\0WAVEfmt "));
                bw.Write(16);
                bw.Write(format);
                bw.Write((short)1);
                bw.Write(48000);
                bw.Write(48000 * bits / 8);
                bw.Write((short)(bits / 8));
                bw.Write(bits);
                bw.Write(Encoding.ASCII.GetBytes("data"));
                bw.Write(0);
                bw.Write(new byte[8]);
            }
            return path;
        }

        /// <summary>
        /// Each case breaks one rule: the RIFX marker, format tag 3 (IEEE float), or 24 bits per
        /// sample. The constructor must throw ArgumentException for each.
        /// </summary>
        [Theory]
        [InlineData("RIFX", 1, 16)]
        [InlineData("RIFF", 3, 16)]
        [InlineData("RIFF", 1, 24)]
        public void ReaderRefusesWhatIsNotPcm8Or16(string riff, short format, short bits)
        {
            string path = Header(riff, format, bits);
            Assert.Throws<ArgumentException>(() => new LazyWaveReader(path));
        }
    }
}

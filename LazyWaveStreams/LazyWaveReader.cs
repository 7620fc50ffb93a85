using System;
using System.IO;

namespace LazyWaveStreams {
	/*
	 * The read processor of LazyWaveStreams
	 * Reads so that things are handled as lazily as possible, also reads at minimum 2KB at once
	 * 
	 * Lazy loading allows organized file buffering, this way there is no chance at load thrashing
	 * as when parts of the wav are requested the file should already have been buffered to the head
	 * position.
	 * 
	 */
	public class LazyWaveReader : IDisposable, ILazyWaveReader {

		private const int minRead = 2048;

		private long firstPointer; //the earliest location where anything has needed data
		private long readyPointer; //the stream has been buffered up to this point
		private long[] readPointers = null; //Channels can try to read ahead of the readyPointer, this is where each channel is currently at
		private int MAX_BUFFERSIZE = 256 * 1024;

		/// <summary>
		/// How many channels are in the file
		/// </summary>
		public short Channels {
			get {
				return channels;
			}
		}

		/// <summary>
		/// Number of bits per channel
		/// </summary>
		public short BitsPerSample {
			get {
				return bitsPerSample;
			}
		}

		/// <summary>
		/// Returns the filename this reader was opened from
		/// </summary>
		public string Filename {
			get {
				return filename;
			}
		}

		/// <summary>
		/// How many samples per second in each channel
		/// </summary>
		public int SamplesPerSecond {
			get {
				return samplesPerSecond;
			}
		}

		public LazyWaveReader (string filename, int bufferSize) {
			this.MAX_BUFFERSIZE = bufferSize;
			this.filename = filename;
			try { Init (); } catch { Close (); throw; }
		}
		
		public LazyWaveReader (string filename) {
			this.filename = filename;
			try { Init (); } catch { Close (); throw; }
		}

		private void Init () {
			fs = new FileStream (filename, FileMode.Open, FileAccess.Read);
			ReadHeader ();
			if (bitsPerSample == 8)
				bytesPerSample = 1;
			else if (bitsPerSample == 16)
				bytesPerSample = 2;
			else
				throw new ArgumentException ("Only 8 or 16 bit samples are supported");
			if (channels <= 0)
				throw new ArgumentException ("Not a valid wave file: channel count must be positive");
			if (stride < channels * bytesPerSample)
				throw new ArgumentException ("Not a valid wave file: block alignment too small for channel count and sample size");
			bufferSize = stride * (MAX_BUFFERSIZE / stride);
			if (bufferSize <= 0)
				throw new ArgumentException ("Buffer size is too small for the wave file's block alignment");
			buf = new byte[bufferSize];
			readPointers = new long[channels];
			ResetPointers (0);
			bytesRead = 0;
			datastart = fs.Position;
		}

		/// <summary>
		/// Returns the next sample in the given channel
		/// </summary>
		/// <param name='channel'>
		/// Channel.
		/// </param>
		public short Read (int channel) {
			short ret = 0;
			long ptr = readPointers [channel];

			// The reader fills the buffer only when a channel reaches readyPointer. It reads at
			// least minRead bytes, or up to the end of this channel's sample if that lies further ahead.
			if (ptr >= readyPointer) { //Need to read some more from the file to get this data!
				long end = readyPointer + minRead;
				if (end < ptr + bytesPerSample) //When getting extremely delinquent, expand past minimum read size!
					end = ptr + bytesPerSample;
				// The refill may not overwrite bytes that the slowest channel still needs, because
				// they sit in the same ring slots.
				if (end - firstPointer > bufferSize) //We are buffering too much - need to flush something
				{
					throw new Exception ("Error reading from WaveFile - not enough buffer space!");
				}
				if(fs == null)
					throw new Exception ("File closed");
				// Positions are offsets relative to the data, taken modulo the ring. A refill that
				// wraps reads in two parts, as the writer writes. Slots that a part could not read,
				// past the end of the file, are cleared, so they read as 0.
				long start = readyPointer % bufferSize;
				long pend = end % bufferSize;
				if( start < pend ) {
					ReadPart ((int)start, (int)(pend - start));
				} else { //Read the two parts from file
					ReadPart ((int)start, (int)(bufferSize - start));
					ReadPart (0, (int)pend);
				}
				bytesRead += ( end - readyPointer );
				readyPointer = end;
			}

			//Read the sample
			int b = (int)(ptr % bufferSize);
			// For 16 bits the value is little-endian and the low byte is unsigned. For 8 bits the
			// raw unsigned byte comes back as 0..255.
			ret = buf[b++];
			if (bytesPerSample > 1)
				ret += (short)(buf [b++] << 8);

			//Increment the pointer
			ptr += stride;
			UpdatePointer (channel, ptr);

			return ret;
			
		}

		// Reads count bytes from the file into the ring at offset, clearing what lies past its end.
		private void ReadPart (int offset, int count) {
			int n = fs.Read (buf, offset, count);
			Array.Clear (buf, offset + n, count - n);
		}

		public void Skip (short channel, long n) {
			//Increment the pointer n samples
			long ptr = readPointers [ channel ] + n * stride;
			UpdatePointer (channel, ptr);
		}
		
		private void UpdatePointer (int channel, long ptr) {
			readPointers[channel] = ptr;

			//Figure out the earliest point any channel still needs
			firstPointer = long.MaxValue;
			foreach (long p in readPointers)
				if (p < firstPointer)
					firstPointer = p;
		}


		/// <summary>
		/// Closes the file.
		/// </summary>
		public void Close () {
			if( fs == null ) return;

			//Close the file
			fs.Close();
			fs.Dispose();
			fs = null;
		}

		public void Dispose () {
			Close ();
			if (fs != null) {
				fs.Dispose ();
				fs = null;
			}
		}

		/// <summary>
		/// Called from constructor, reads in the wave headers and gets file ready
		/// </summary>
		/// <exception cref='ArgumentException'>
		/// Is thrown when the file is not a valid PCM wave file
		/// </exception>
		private void ReadHeader() {
			BinaryReader br = new BinaryReader(fs);
			char[] ckid = new char[4];
			br.Read(ckid,0,4);
			if(new string(ckid) != "RIFF")
				throw new ArgumentException("Not a valid WAV file: Expecting \"RIFF\" header");

			// read the size
			br.ReadInt32();

			// read the WAVE FOURCC
			br.Read(ckid,0,4);
			if(new string(ckid)  != "WAVE")
				throw new ArgumentException("Not a valid WAV file: Expecting \"WAVE\" format ID");

			// process chunks until data chunk
			while(!ProcessChunk (br)) {
				if( fs.Position >= fs.Length - 1 )
					throw new ArgumentException ("Unexpected EOF when interpreting wave header");
		    }

			if(!hadFmt)
				throw new ArgumentException ("Not a valid wave file, received \"data\" chunk without \"fmt \" chunk!");
			//We're now at the start of the data
		}

		private bool ProcessChunk(BinaryReader br) {
			//Read the FOURCC
			char[] ckid = new char[4];
			br.Read(ckid,0,4);
			string srid = new string(ckid);

			//read the chunk size
			int cksize = br.ReadInt32();

			if(srid == "fmt ") {
				ProcessFmt (br, cksize);
				return false;
			} else if(srid == "data") {
				return true;
			}
			//We don't know what this chunk is - skip past it!
			fs.Position += cksize;
			return false;
		}

		private void ProcessFmt(BinaryReader br, int l) {
			hadFmt = true;
			short audioFormat = br.ReadInt16();
			if(audioFormat != 1)
				throw new ArgumentException ("Wave file contains non-PCM data");
			channels = br.ReadInt16();
			samplesPerSecond = br.ReadInt32();

			//Skip the Byte Rate (samples per second * stride)
			br.ReadInt32();

			// The block align from the file is used as the stride. Init rejects a value smaller
			// than channels*bytesPerSample.
			stride = br.ReadInt16();
			bitsPerSample = br.ReadInt16();

			// Skip anything extra the ::fmt chunk may have had!
			fs.Position += l - 16;
		}
		
		/// <summary>
		/// Returns whether the file has been read up to its end
		/// </summary>
		/// <value>
		/// If the file position has reached the end of the file
		/// </value>
		public bool EOF {
			get {
				return fs.Position >= fs.Length;
			}
		}

		/// <summary>
		/// Seek the specified position in samples
		/// </summary>
		/// <param name='position'>
		/// position in samples
		/// </param>
		public void Seek (long position) {
			// Both the file and the ring are moved to the frame boundary, so the next Read refills
			// from there.
			fs.Seek (position * stride + datastart, SeekOrigin.Begin);
			ResetPointers (position * stride);
		}

		public long GetPosition (short channel) {
			return readPointers [ channel ] / stride;
		}

		protected void ResetPointers (long ptr) {
			// Each channel starts at its own byte within the frame, with nothing buffered yet.
			readyPointer = ptr;
			firstPointer = ptr;
			for (short i = 0; i < channels; i++) {
				readPointers[i] = ptr;
				ptr += bytesPerSample;
			}
		}

		public long Length {
			get {
				// This is a whole-frame count from the data start to the end of the file. Any
				// chunks that follow the data are counted too.
				return (fs.Length - datastart) / stride;
			}
		}

		private string filename;
		private int samplesPerSecond;
		private short channels;
		private short bitsPerSample;
		private FileStream fs = null;
		private short bytesPerSample;
		private byte[] buf; //The buffer that will contain all this data.
		private int bufferSize;
		private int stride;
		private long bytesRead;
		private long datastart;
		private bool hadFmt;

	}
}

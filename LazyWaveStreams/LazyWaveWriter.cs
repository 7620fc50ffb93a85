using System;
using System.IO;

namespace LazyWaveStreams {
	/// <summary>
	/// Writes a PCM wave file through a ring buffer.  The main idea here is to not be so
	/// dependent on the wav being entirely in memory.  Instead, the waveform is merged into the file as necessary.
	/// </summary>
	public class LazyWaveWriter : IDisposable {
		private const int minWrite = 2048;
		private int MAX_BUFFERSIZE = 256 * 1024;

		private int startDirty; //The start of data that has been written from buffer to file.  (in terms of position).
		private int endDirty; //The end of dirty, compared to the data that is written to the window
		private int readyDirty; //The point where all channels are done, so this part is ready to be written to the file
		private int [] writePointers; //Where each channel is writing to

		public short Channels {
			get {
				return channels;
			}
		}
		
		public short BitsPerSample {
			get {
				return bitsPerSample;
			}
		}

		public string Filename {
			get {
				return filename;
			}
		}

		public int SamplesPerSecond {
			get {
				return samplesPerSecond;
			}
		}

		public LazyWaveWriter (string filename, int samplesPerSecond, short channels, short bitsPerSample) {
			this.filename = filename;
			this.samplesPerSecond = samplesPerSecond;
			this.channels = channels;
			this.bitsPerSample = bitsPerSample;
			Init ();
		}

		public LazyWaveWriter (string filename, int samplesPerSecond, short channels, short bitsPerSample, int bufferSize) {
			this.MAX_BUFFERSIZE = bufferSize;
			this.filename = filename;
			this.samplesPerSecond = samplesPerSecond;
			this.channels = channels;
			this.bitsPerSample = bitsPerSample;
			Init ();
		}

		private void Init () {
			if( bitsPerSample == 8 )
				bytesPerSample = 1;
			else if( bitsPerSample == 16 )
				bytesPerSample = 2;
			else 
				throw new ArgumentException ("Only 8 or 16 bit samples are supported");
			stride = channels * bytesPerSample;
			// Rounds the buffer down to a whole number of frames, so a channel's sample never
			// straddles the wrap point. Example: 2 channels of 16 bits give stride 4, and 256*1024
			// stays 262144.
			bufferSize = stride * (MAX_BUFFERSIZE / stride);
			buf = new byte [ bufferSize ];
			writePointers = new int [ channels ]; 
			int ptr = 0;

			// Channels are interleaved, so channel i starts i*bytesPerSample bytes into the first
			// frame.
			for(short i = 0 ; i < channels ; i++ ) {
				writePointers[i] = ptr;
				ptr += bytesPerSample;
			}
			
			bytesWritten = 0;
			fs = new FileStream(filename,FileMode.Create);
			// The 44 header bytes are skipped and filled in by WriteHeader on Close, once the data
			// size is known.
			fs.Position = 44; //Seek past header for now - this gets rewritten when the file gets shut down
		}

		public void Write (int channel, short value) {
			int ptr = writePointers [ channel ];

			// Positions are absolute byte offsets that grow for good, and the buffer holds them
			// modulo bufferSize. A channel may not lap unflushed data.
			if(ptr - startDirty >= bufferSize) { //We have used up a complete buffer, go ahead and flush dirty if there 
											 //is room to do so
				if( ptr - readyDirty >= bufferSize ) {
					//No available space to write!
					throw new Exception ("Buffer overflow");
				}
				//Flush the parts of the window that are ready
				flushDirty ();
			}
			// For 16 bits the low byte goes first (little-endian). For 8 bits only the high byte
			// of value is stored.
			int i = ptr % bufferSize;
			if( bytesPerSample > 1 ) 
				buf [ i++ ] = (byte) value;
			buf[i] = (byte) (value >> 8);

			//Increment the pointer
			ptr += stride;
			UpdatePointer (channel, ptr);
		}

		private void UpdatePointer (int channel, int ptr) {
			writePointers [ channel ] = ptr;

			//Figure out the region that is available to be flushed
			readyDirty = int.MaxValue; endDirty = int.MinValue;
			// readyDirty is the slowest channel, so every byte below it is complete in all
			// channels. endDirty is the fastest channel.
			foreach(int p in writePointers) {
				if( p < readyDirty ) readyDirty = p;
				if( p > endDirty ) endDirty = p;
			}

			// Data is written only once more than minWrite bytes are complete, which keeps file
			// writes from being small.
			if(readyDirty - startDirty > minWrite) //only bother to actually flush the buffer if more than 2KB are ready
				flushDirty ();
		}

		/// <summary>
		/// Flushes the buffer to disk, up to the furthest point any channel has written
		/// </summary>
		public void Flush () {
			// Forces out data up to the fastest channel, even where slower channels have not yet
			// filled their slots.
			readyDirty = endDirty;
			flushDirty ();
		}

		/// <summary>
		/// Closes the file
		/// </summary>
		public void Close () {
			if( fs == null ) return;
			
			Flush ();
			fs.Flush();

			//Go back and fill in the size effected fields
			WriteHeader ();
			fs.Flush();

			//Close the file
			fs.Close();
			fs.Dispose();
			fs = null;
		}

		/// <summary>
		/// Writes the dirty buffer out to the file, but only up to where things are "ready"
		/// </summary>
		public void flushDirty () {
			if( fs == null )
				throw new Exception ("File closed");
			if(startDirty >= readyDirty) return; //Nothing to do
			int start = startDirty % bufferSize, end = readyDirty % bufferSize;
			
			// When the ready region wraps past the end of the buffer, it is written as a tail part
			// and then a head part. When start equals end, the full-buffer case also goes through
			// the two-part path.
			if( start < end ) {
				fs.Write (buf, start, end - start);
			} else { //Write the two parts to file
				fs.Write (buf, start, bufferSize - start);
				fs.Write (buf, 0, end);
			}
			bytesWritten += (readyDirty - startDirty);
			startDirty = readyDirty;
		}

		/// <summary>
		/// Writes the wave header at the start of the file, using the amount of data written so far
		/// </summary>
		protected void WriteHeader () {
			if( fs == null )
				throw new Exception ("File closed");
			
			fs.Position = 0;
			BinaryWriter bw = new BinaryWriter (fs);
			bw.Write ('R');
			bw.Write ('I');
			bw.Write ('F');
			bw.Write ('F');
			// The RIFF size counts everything after its own 8 bytes: the 36 bytes of header plus
			// the data.
			bw.Write (bytesWritten + 36);
			bw.Write ('W');
			bw.Write ('A');
			bw.Write ('V');
			bw.Write ('E');
			bw.Write ('f');
			bw.Write ('m');
			bw.Write ('t');
			bw.Write (' ');
			bw.Write (16);
			bw.Write ((short)1); //PCM Data
			bw.Write (channels); //Num channels
			bw.Write (samplesPerSecond); //SamplesPerSecond
			// stride is the whole frame, so this is the byte rate and the next field is the block
			// align.
			bw.Write (samplesPerSecond * stride); //Bytes Per second
			bw.Write ((short)stride); //Bytes Per Sample per channel
			bw.Write (bitsPerSample);
			// data
			bw.Write ('d');
			bw.Write ('a');
			bw.Write ('t');
			bw.Write ('a');
			bw.Write (bytesWritten);

		}

		public void Dispose () {
			Close ();
			if( fs != null) {
				fs.Dispose ();
				fs = null;
			}
		}

		/*
		 * Rewrites N samples on the channel back from the current point
		 * if the current point is less than N samples from the beginning,
		 * the pointer is only moved ahead N samples
		 */
		public void Rewrite (short channel, int n) {
			int ptr = writePointers[channel];
			// src lies n frames behind on the same channel. Copying forward a frame at a time
			// repeats the last n samples.
			int src = ptr - n * stride;
			// If there is not enough history, the channel only advances n frames and those slots
			// keep whatever the buffer already held.
			if(src < 0) {
				ptr += n*stride; //Shift for end
			} else {
				while(n > 0) {
					// As in Write, unflushed data is flushed before the channel laps it.
					if(ptr - startDirty >= bufferSize) {
						if( ptr - readyDirty >= bufferSize )
							throw new Exception ("Buffer overflow");
						flushDirty ();
					}
					int dst = ptr % bufferSize, rd = src % bufferSize;
					if( bytesPerSample > 1 )
						buf[dst++] = buf[rd++];
					buf[dst++] = buf[rd++];
					n--;
					ptr += stride;
					src += stride;
				}
			}
			
			UpdatePointer (channel, ptr);
		}

		private string filename;
		private int samplesPerSecond;
		private short channels;
		private short bitsPerSample;
		private FileStream fs = null;
		private short bytesPerSample;
		private byte [] buf; //The buffer that will contain all this data.
		private int bufferSize;
		private int stride;
		private int bytesWritten;
	}
}

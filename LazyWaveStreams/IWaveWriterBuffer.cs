namespace LazyWaveStreams {
	/// <summary>
	/// A destination that takes interleaved sample frames as raw bytes
	/// </summary>
	public interface IWaveWriterBuffer {
		/// <summary>
		/// How many channels each sample frame holds
		/// </summary>
		short Channels { get; }

		/// <summary>
		/// Bytes in one sample of one channel
		/// </summary>
		short BytesPerSample { get; }

		/// <summary>
		/// Appends whole interleaved sample frames
		/// </summary>
		void Write (byte[] data);
	}
}

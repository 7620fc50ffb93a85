namespace LazyWaveStreams {
	/// <summary>
	/// A source of samples read channel by channel, as LazyWaveReader reads them
	/// </summary>
	public interface ILazyWaveReader {
		/// <summary>
		/// Returns the next sample in the given channel
		/// </summary>
		short Read (int channel);
	}
}

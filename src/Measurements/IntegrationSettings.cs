namespace Measurements
{
	/// <summary>
	/// One integration-time setting: the time and the register values that give it.
	/// </summary>
	public struct IntegrationSettings
	{
		/// <summary>
		/// Integration time, µs.
		/// </summary>
		public double IntegrationTime;

		/// <summary>
		/// AFE clock in tenths of a MHz (AFE_FREQ_10; ten times that for AFE_FREQ_100).
		/// </summary>
		public int AfeFrequency;

		/// <summary>
		/// TCON_DAQ_CONFIG word.
		/// </summary>
		public uint DaqConfig;

		/// <summary>
		/// TCON_CD_CONFIG1 word.
		/// </summary>
		public uint CdConfig1;
	}
}

namespace App.Calibration
{
	/// <summary>
	/// The result of a timing calculation (TimingConfig): the register fields, the DAQ clock, the
	/// phase times and the two configuration words. A struct of struct fields, so that it is copied
	/// by assignment and its members can be written through a ref.
	/// </summary>
	public struct TimingResult
	{
		public TimingFields Fields;

		public DaqTiming Daq;

		public TimeSetting internal_time_setting;

		public ConfigWords timing_setting;
	}

	/// <summary>
	/// The clock code (AFE_FREQ_10 form) and the register fields TRCSA, TDINIT and TXOE.
	/// </summary>
	public struct TimingFields
	{
		public uint ClockCode;

		public uint Trcsa;

		public uint Tdinit;

		public uint Txoe;
	}

	/// <summary>
	/// The DAQ clock: frequency index, clock in MHz, one clock and one 128-clock burst in µs.
	/// </summary>
	public struct DaqTiming
	{
		public int FrequencyIndex;

		public double ClockMhz;

		public double TckUs;

		public double BurstUs;
	}

	/// <summary>
	/// The phase times of one line, in µs.
	/// </summary>
	public struct TimeSetting
	{
		public double reset_time;

		public double initial_time;

		public double transfer_time;

		public double integration_time;
	}

	/// <summary>
	/// The TCON_DAQ_CONFIG and TCON_CD_CONFIG1 words.
	/// </summary>
	public struct ConfigWords
	{
		public uint daq_config;

		public uint cd_config1;
	}

	/// <summary>
	/// The burst label of a scan line (the 2-bit CD enable field): 1, 2 or 4 bursts.
	/// </summary>
	public enum BurstType
	{
		DONTCARE = 0,
		GB = 1,
		GB_MAP = 2,
		GB2_MAP = 3
	}

	/// <summary>
	/// What TimingConfig.Calculate computes from: the clock code and times (GAIN) or given fields (FREQ).
	/// </summary>
	public enum CalculationMode
	{
		GAIN,
		FREQ
	}
}

namespace Firmware
{
	/// <summary>
	/// The suggested interval of the touch threshold (THRESHOLD). The Terminal Correction window
	/// shows it as "lower ~ upper" and asks before it writes a value outside it.
	/// </summary>
	internal class ThresholdInterval
	{
		private int lower;

		private int upper;

		/// <summary>
		/// -1 gives the default interval 50 ~ 200 (the window's fallback text).
		/// </summary>
		public ThresholdInterval(int kind)
		{
			this.lower = 50;
			this.upper = 200;
		}

		public int GetLower()
		{
			return this.lower;
		}

		public int GetUpper()
		{
			return this.upper;
		}

		public bool Contains(int value)
		{
			return value >= this.lower && value <= this.upper;
		}
	}
}

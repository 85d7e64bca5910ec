namespace Firmware
{
	/// <summary>
	/// The MP-tool capture configuration that AverageFrameTask derives from the averaged frame;
	/// ResultWriter writes each section as an INI section named after it ([CG], [CC], ...).
	/// </summary>
	public class CaptureConfig
	{
		public CgSection _CG = new CgSection();

		public CcSection _CC = new CcSection();

		public FhSection _FH = new FhSection();

		public MpSection _MP = new MpSection();

		public PiSection _PI = new PiSection();

		public JcSection _JC = new JcSection();

		public FxSection _Fx = new FxSection();

		/// <summary>
		/// Gain.
		/// </summary>
		public class CgSection
		{
			public bool _Selected;
			public bool _OptimalCgf;
			public int _AdcCapVal;
			public int _AdcAgcCtrl;
		}

		/// <summary>
		/// Charge configuration.
		/// </summary>
		public class CcSection
		{
			public bool _Selected;
			public int _AutoWorkCycle;
			public bool _DynamicTxPwr;
			public bool _CCF;
			public bool _AutoReload;
		}

		/// <summary>
		/// Frequency hopping.
		/// </summary>
		public class FhSection
		{
			public bool _Selected;
			public bool _Enabled;
			public bool _Rx63SNR;
			public int _PeakValue;
			public bool _Use2Slot;
			public bool _Use3Slot;
			public int _AdcSnr;
			public bool _UseSnrCheck;
		}

		/// <summary>
		/// Multi-point thresholds.
		/// </summary>
		public class MpSection
		{
			public bool _Selected;
			public bool _MPSwitch;
			public int _RXMPThreshMin;
			public int _RXMPThreshMax;
			public int _RXMPVoltThreshMin;
			public int _RXMPVoltThreshMax;
		}

		/// <summary>
		/// Image parsing.
		/// </summary>
		public class PiSection
		{
			public bool _Selected;
			public bool _OptimalRxMP;
			public bool _AutoOffset;
			public bool _Filter;
		}

		/// <summary>
		/// Jitter control.
		/// </summary>
		public class JcSection
		{
			public bool _Selected;
			public int _NorMaxDelta;
			public int _EdgMaxDelta;
			public int _CNT_HI_TX1;
			public bool _WakeUpInt;
			public int _SysIntDec;
			public int _ADCAquSamp;
			public int _ADCDelay;
			public int _SamplingMode;
		}

		/// <summary>
		/// Frame prediction.
		/// </summary>
		public class FxSection
		{
			public bool _Selected;
			public bool _PredictFrame;
		}
	}

	/// <summary>
	/// The fixed jitter limits of the capture configuration, in counts.
	/// </summary>
	public static class CaptureLevels
	{
		public static readonly LevelRange NormalDelta = new LevelRange(20, 40);

		public static readonly LevelRange EdgeDelta = new LevelRange(40, 80);

		public static readonly LevelRange TxHighCount = new LevelRange(3, 8);
	}

	public class LevelRange
	{
		public LevelRange(int min, int max)
		{
			this.Min = min;
			this.Max = max;
		}

		public int Min { get; private set; }

		public int Max { get; private set; }
	}
}

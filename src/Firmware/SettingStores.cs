namespace Firmware
{
	/// <summary>
	/// The store of a one-shot tuning step: its section holds Enable ("True"/"False", default
	/// True); a step with more values reads and writes them after it.
	/// </summary>
	public abstract class TuningStepStore : SettingItem
	{
		private string section;
		private bool enabled;

		protected TuningStepStore(string confPath, string section)
			: base(confPath)
		{
			this.section = section;
		}

		public bool GetEnabled()
		{
			return this.enabled;
		}

		public override void Apply(ISettingsPayload value)
		{
			this.enabled = value.GetEnabled();
			this.Write(this.section, "Enable", this.enabled);
		}

		public override void Execute()
		{
			this.enabled = this.ReadFlag(this.section, "Enable", true);
		}
	}

	/// <summary>
	/// Channel tuning step: [ChannelTuning] Enable.
	/// </summary>
	public class ChannelTuningStore : TuningStepStore
	{
		public ChannelTuningStore(string confPath)
			: base(confPath, "ChannelTuning")
		{
		}

		public bool IsTuningChannelEnable()
		{
			return this.GetEnabled();
		}
	}

	public class ChannelTuningData : ISettingsPayload
	{
		public ChannelTuningData(bool enabled)
		{
			this.SetEnabled(enabled);
		}
	}

	/// <summary>
	/// Drawing step: [Drawing] Enable.
	/// </summary>
	public class DrawingStore : TuningStepStore
	{
		public DrawingStore(string confPath)
			: base(confPath, "Drawing")
		{
		}

		public bool IsDrawingEnable()
		{
			return this.GetEnabled();
		}
	}

	public class DrawingData : ISettingsPayload
	{
		public DrawingData(bool enabled)
		{
			this.SetEnabled(enabled);
		}
	}

	/// <summary>
	/// TP measurement step: [TPMeasurement] Enable.
	/// </summary>
	public class TpMeasurementStore : TuningStepStore
	{
		public TpMeasurementStore(string confPath)
			: base(confPath, "TPMeasurement")
		{
		}
	}

	/// <summary>
	/// Report rate step: [ReportRate] Enable, ReportRate in Hz (default 120).
	/// </summary>
	public class ReportRateStore : TuningStepStore
	{
		private int rate;

		public ReportRateStore(string confPath)
			: base(confPath, "ReportRate")
		{
		}

		/// <summary>
		/// Enabled.
		/// </summary>
		public bool IsReportRateEnable()
		{
			return this.GetEnabled();
		}

		/// <summary>
		/// Report rate in Hz.
		/// </summary>
		public int GetReportRate()
		{
			return this.rate;
		}

		public override void Apply(ISettingsPayload value)
		{
			base.Apply(value);
			this.rate = ((ReportRateSettings)value).GetReportRate();
			this.Write("ReportRate", "ReportRate", this.rate);
		}

		public override void Execute()
		{
			base.Execute();
			this.rate = this.ReadNumber("ReportRate", "ReportRate", 120);
		}
	}

	public class ReportRateSettings : ISettingsPayload
	{
		private int rate;

		public ReportRateSettings(bool enabled, int rate)
		{
			this.SetEnabled(enabled);
			this.rate = rate;
		}

		public int GetReportRate()
		{
			return this.rate;
		}
	}

	/// <summary>
	/// Trigger threshold step: [TriggerThreshold] Enable, ProcessedData (processed data above a
	/// limit instead of 3 % of raw data; default False), ProcessedDataValue (the limit, 30 to 120;
	/// default 100).
	/// </summary>
	public class TriggerStore : TuningStepStore
	{
		private bool processedData;
		private int limit;

		public TriggerStore(string confPath)
			: base(confPath, "TriggerThreshold")
		{
		}

		/// <summary>
		/// Enabled.
		/// </summary>
		public bool IsTriggerThresholdEnable()
		{
			return this.GetEnabled();
		}

		/// <summary>
		/// Processed-data mode.
		/// </summary>
		public bool IsProcessedData()
		{
			return this.processedData;
		}

		/// <summary>
		/// Processed-data limit.
		/// </summary>
		public int GetProcessedDataValue()
		{
			return this.limit;
		}

		public override void Apply(ISettingsPayload value)
		{
			base.Apply(value);
			TriggerSettings settings = (TriggerSettings)value;
			this.processedData = settings.IsProcessedData();
			this.limit = settings.GetProcessedDataValue();
			this.Write("TriggerThreshold", "ProcessedData", this.processedData);
			this.Write("TriggerThreshold", "ProcessedDataValue", this.limit);
		}

		public override void Execute()
		{
			base.Execute();
			this.processedData = this.ReadFlag("TriggerThreshold", "ProcessedData", false);
			this.limit = this.ReadNumber("TriggerThreshold", "ProcessedDataValue", 100);
		}
	}

	public class TriggerSettings : ISettingsPayload
	{
		private bool processedData;
		private int limit;

		public TriggerSettings(bool enabled, bool processedDataMode, int value)
		{
			this.SetEnabled(enabled);
			this.processedData = processedDataMode;
			this.limit = value;
		}

		public bool IsProcessedData()
		{
			return this.processedData;
		}

		public int GetProcessedDataValue()
		{
			return this.limit;
		}
	}

	/// <summary>
	/// Threshold adjustment step: [ThresholdAdjustment] Enable, AlongTheBorder (along the border
	/// instead of fixed spots; default False), SignalPercentage (20 to 40; default 35).
	/// </summary>
	public class ThresholdAdjustmentStore : TuningStepStore
	{
		private bool alongTheBorder;
		private int signalPercentage;

		public ThresholdAdjustmentStore(string confPath)
			: base(confPath, "ThresholdAdjustment")
		{
		}

		public bool IsAlongTheBorder()
		{
			return this.alongTheBorder;
		}

		public int GetSignalPercentage()
		{
			return this.signalPercentage;
		}

		public override void Apply(ISettingsPayload value)
		{
			base.Apply(value);
			ThresholdAdjustmentData data = (ThresholdAdjustmentData)value;
			this.alongTheBorder = data.IsAlongTheBorder();
			this.signalPercentage = data.GetSignalPercentage();
			this.Write("ThresholdAdjustment", "AlongTheBorder", this.alongTheBorder);
			this.Write("ThresholdAdjustment", "SignalPercentage", this.signalPercentage);
		}

		public override void Execute()
		{
			base.Execute();
			this.alongTheBorder = this.ReadFlag("ThresholdAdjustment", "AlongTheBorder", false);
			this.signalPercentage = this.ReadNumber("ThresholdAdjustment", "SignalPercentage", 35);
		}
	}

	public class ThresholdAdjustmentData : ISettingsPayload
	{
		private bool alongTheBorder;
		private int signalPercentage;

		public ThresholdAdjustmentData(bool enabled, bool alongTheBorder, int signalPercentage)
		{
			this.SetEnabled(enabled);
			this.alongTheBorder = alongTheBorder;
			this.signalPercentage = signalPercentage;
		}

		public bool IsAlongTheBorder()
		{
			return this.alongTheBorder;
		}

		public int GetSignalPercentage()
		{
			return this.signalPercentage;
		}
	}

	/// <summary>
	/// Panel shift step: [PanelShift] Enable, WithDisplay (panel with a display unit connected;
	/// default True).
	/// </summary>
	public class PanelShiftStore : TuningStepStore
	{
		private bool withDisplay;

		public PanelShiftStore(string confPath)
			: base(confPath, "PanelShift")
		{
		}

		public bool IsWithDisplay()
		{
			return this.withDisplay;
		}

		public override void Apply(ISettingsPayload value)
		{
			base.Apply(value);
			this.withDisplay = ((PanelShiftData)value).IsWithDisplay();
			this.Write("PanelShift", "WithDisplay", this.withDisplay);
		}

		public override void Execute()
		{
			base.Execute();
			this.withDisplay = this.ReadFlag("PanelShift", "WithDisplay", true);
		}
	}

	public class PanelShiftData : ISettingsPayload
	{
		private bool withDisplay;

		public PanelShiftData(bool enabled, bool withDisplay)
		{
			this.SetEnabled(enabled);
			this.withDisplay = withDisplay;
		}

		public bool IsWithDisplay()
		{
			return this.withDisplay;
		}
	}
}

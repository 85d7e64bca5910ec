/*
 * Shared state and steps for calibrating the VCD voltage of a device. The base holds the
 * connection, the current VCD volt, the saved Boost HV state and default integration settings.
 * Subclasses decide how registers are pushed to the device and how a frame is captured. The
 * IntegrationTime, DaqConfig and CdConfig1 values set in the constructor reach the device when the
 * subclasses' TuneVcd passes integrationSettings to ApplyIntegrationTime.
 */
namespace App.Calibration2
{
	internal abstract class VcdCalibrationBase : global::Measurements.DeviceCommandBase
	{
		/// <summary>
		/// Protected and replaceable, because OnCalibrationEvent may swap it while subscribed.
		/// </summary>
		protected global::A.DeviceConnection device;

		private int vcdVolt;

		/// <summary>
		/// Starts from default(...), with four fields filled in by the constructor.
		/// </summary>
		protected global::Measurements.IntegrationSettings integrationSettings;

		private bool boostHvEnabled;

		/// <summary>
		/// Stays zero until ReadCurrentBoostHvState stores the chip's value, so RestoreVcd is only
		/// meaningful after that read has run.
		/// </summary>
		private int originalVcdVolt;

		/// <summary>
		/// Starts at a VCD volt of 16. The value written into AfeFrequency depends on
		/// Parameters.HasAfeFreq100(): 200 when true, 20 when false.
		/// </summary>
		public VcdCalibrationBase(global::A.DeviceConnection device)
		{
			this.device = device;
			this.SetVcdVolt(16);
			this.integrationSettings = default(global::Measurements.IntegrationSettings);
			this.integrationSettings.IntegrationTime = 14.0;
			if (device.Parameters.HasAfeFreq100())
			{
				this.integrationSettings.AfeFrequency = 200;
			}
			else
			{
				this.integrationSettings.AfeFrequency = 20;
			}
			this.integrationSettings.DaqConfig = 535;
			this.integrationSettings.CdConfig1 = 96;
		}

		public void SubscribeCalibrationEvents()
		{
			// The event is reached through its type, so while subscribed it holds this object.
			// UnsubscribeCalibrationEvents removes the same method again, because delegates for
			// the same method and target compare equal.
			global::Measurements.AppEvents.OnDeviceChanged += new global::System.EventHandler<global::Measurements.CalibrationEventArgs>(this.OnCalibrationEvent);
		}

		public void UnsubscribeCalibrationEvents()
		{
			global::Measurements.AppEvents.OnDeviceChanged -= new global::System.EventHandler<global::Measurements.CalibrationEventArgs>(this.OnCalibrationEvent);
		}

		/// <summary>
		/// Swaps in the connection carried by the event when e.IsConnected() is true, so later register
		/// writes go to that device.
		/// </summary>
		public void OnCalibrationEvent(object sender, global::Measurements.CalibrationEventArgs e)
		{
			if (e.IsConnected())
			{
				this.device = e.GetDevice();
			}
		}

		/// <summary>
		/// Turns Boost HV off on the device for 50 ms, then sets ENABLE_BOOSTHV back to its earlier
		/// value in the parameter set only; that value reaches the chip with the next
		/// WriteParameters. Any failure, including a register that is not a RegisterValue, is
		/// rethrown as a plain Exception with no inner exception.
		/// </summary>
		protected virtual void DisableBoostHv()
		{
			try
			{
				bool written;
				bool enabled = (this.device.Parameters.GetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", false) as global::c.RegisterValue).GetValue() == 1L;
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", false.ToString(), out written);
				this.device.WriteParameters(false, false);
				global::System.Threading.Thread.Sleep(50);
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", enabled.ToString(), out written);
			}
			catch
			{
				throw new global::System.Exception("Disable BoostHV fail");
			}
		}

		protected abstract void InitializeVcd();

		protected abstract void ReadCurrentBoostHvState();

		public abstract void RestoreVcd();

		protected abstract void ApplyIntegrationTime(global::Measurements.IntegrationSettings settings);

		protected abstract global::A.FrameData AcquireFrame();

		public abstract void TuneVcd();

		public abstract void CalibrateIntegrationTime(global::Measurements.IntegrationSettings settings);

		public int GetVcdVolt()
		{
			return this.vcdVolt;
		}

		protected void SetVcdVolt(int value)
		{
			this.vcdVolt = value;
		}

		public bool GetBoostHvEnabled()
		{
			return this.boostHvEnabled;
		}

		protected void SetBoostHvEnabled(bool value)
		{
			this.boostHvEnabled = value;
		}

		public int GetOriginalVcdVolt()
		{
			return this.originalVcdVolt;
		}

		protected void SetOriginalVcdVolt(int value)
		{
			this.originalVcdVolt = value;
		}
	}
}

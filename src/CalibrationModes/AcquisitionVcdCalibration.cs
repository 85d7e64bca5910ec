/*
 * Calibrates the VCD voltage using frames from a started acquisition. TuneVcd saves the chip's
 * Boost HV state and restarts Boost HV at the starting volt. It then applies the integration
 * settings, lowers the volt while frames saturate, and scales it down once when the average
 * minimum is above 2048. CalibrateIntegrationTime instead scales the current volt from the frame
 * maximum under given settings. RestoreVcd writes back the saved enable flag and volt.
 */
namespace CalibrationModes
{
	/// <summary>
	/// This variant applies register changes with device.WriteParameters(false, true) and polls a ready flag
	/// instead of starting a scan.
	/// </summary>
	internal class AcquisitionVcdCalibration : global::App.Calibration2.VcdCalibrationBase
	{
		public AcquisitionVcdCalibration(global::A.DeviceConnection device) : base(device)
		{
		}

		/// <summary>
		/// Order matters. The original state is saved before DisableBoostHv changes anything.
		/// DisableBoostHv's restore of the enable flag is then overwritten with true, so the chip
		/// ends with Boost HV on at GetVcdVolt().
		/// </summary>
		protected override void InitializeVcd()
		{
			try
			{
				this.ReadCurrentBoostHvState();
				this.DisableBoostHv();
				bool changed;
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", true.ToString(), out changed);
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", this.GetVcdVolt().ToString(), out changed);
				this.device.WriteParameters(false, true);
				global::System.Threading.Thread.Sleep(25);
			}
			catch
			{
				throw new global::System.Exception("Init Vcd fail");
			}
		}

		/// <summary>
		/// This override of the base toggle uses WriteParameters(false, true), but the off, wait 50 ms, restore
		/// sequence is the same.
		/// </summary>
		protected override void DisableBoostHv()
		{
			try
			{
				bool changed;
				bool enabled = (this.device.Parameters.GetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", false) as global::c.RegisterValue).GetValue() == 1L;
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", false.ToString(), out changed);
				this.device.WriteParameters(false, true);
				global::System.Threading.Thread.Sleep(50);
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", enabled.ToString(), out changed);
			}
			catch
			{
				throw new global::System.Exception("Disable BoostHV fail");
			}
		}

		/// <summary>
		/// Falls back to disabled and 28 when either register cannot be read, so RestoreVcd then
		/// writes those values.
		/// </summary>
		protected override void ReadCurrentBoostHvState()
		{
			try
			{
				this.SetBoostHvEnabled((this.device.Parameters.GetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", false) as global::c.RegisterValue).GetValue() == 1L);
				this.SetOriginalVcdVolt((int)(this.device.Parameters.GetRegister("Boost HV", "Boost HV", "VCD_VOLT", false) as global::c.RegisterValue).GetValue());
			}
			catch
			{
				this.SetBoostHvEnabled(false);
				this.SetOriginalVcdVolt(28);
			}
		}

		/// <summary>
		/// Writes back what ReadCurrentBoostHvState saved; the enable flag goes in as the text True
		/// or False from bool.ToString().
		/// </summary>
		public override void RestoreVcd()
		{
			try
			{
				bool changed;
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", this.GetBoostHvEnabled().ToString(), out changed);
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", this.GetOriginalVcdVolt().ToString(), out changed);
				this.device.WriteParameters(false, true);
				global::System.Threading.Thread.Sleep(25);
			}
			catch
			{
				throw new global::System.Exception("Recover original Vcd fail");
			}
		}

		/// <summary>
		/// DaqConfig and CdConfig1 are written as four-digit hex strings, so the default 535
		/// becomes 0x0217 and 96 becomes 0x0060.
		/// </summary>
		protected override void ApplyIntegrationTime(global::Measurements.IntegrationSettings settings)
		{
			try
			{
				bool changed;
				if (this.device.Parameters.HasAfeFreq100())
				{
					this.device.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_100", (settings.AfeFrequency * 10).ToString(), out changed);
					this.device.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_10", settings.AfeFrequency.ToString(), out changed);
				}
				else
				{
					this.device.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_10", settings.AfeFrequency.ToString(), out changed);
				}
				this.device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", "0x" + settings.DaqConfig.ToString("X4"), out changed);
				this.device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CD_CONFIG1", "0x" + settings.CdConfig1.ToString("X4"), out changed);
				this.device.WriteParameters(false, true);
				global::System.Threading.Thread.Sleep(25);
			}
			catch
			{
				throw new global::System.Exception("Set integration time parameters fail");
			}
		}

		/// <summary>
		/// Tries up to three times. Each try starts an acquisition, waits 20 ms and reads the ready
		/// flag; if it is not ready, it waits another 20 ms and tries again. When ready, it
		/// requests BytePerFrame × FrameCount × 2 bytes (for example 100 × 2 × 2 = 400) and builds
		/// the frame with the RX and TX ranges.
		/// </summary>
		protected override global::A.FrameData AcquireFrame()
		{
			global::A.FrameData result = null;
			int i = 0;
			for (i = 0; i < 3; i++)
			{
				this.device.ChipProperty.StartAcquisition();
				global::System.Threading.Thread.Sleep(20);
				bool ready;
				this.device.ChipProperty.GetAcquisitionReady(out ready);
				if (!ready)
				{
					global::System.Threading.Thread.Sleep(20);
				}
				else
				{
					byte[] frameBytes = this.device.RequestImage(this.device.BytePerFrame * this.device.FrameCount * 2);
					result = new global::A.FrameData(this.device.BytePerFrame, this.device.GetRxStart(), this.device.GetRxEnd(), this.device.GetTxStart(), this.device.GetTxEnd(), frameBytes);
					break;
				}
			}
			// i reaches 3 only when no try was ready, since a ready try breaks out with i below 3.
			if (i >= 3)
			{
				throw new global::System.Exception("Acquire frame image fail");
			}
			return result;
		}

		public override void TuneVcd()
		{
			try
			{
				this.InitializeVcd();
				this.ApplyIntegrationTime(this.integrationSettings);
				global::System.Threading.Thread.Sleep(20);
				global::A.FrameStatistics statistics = new global::A.FrameStatistics(this.AcquireFrame());
				int volt = this.GetVcdVolt();
				// A maximum of 4080 or more counts as saturated. Starting from 16, each pass
				// lowers the volt by 2, writes it, recaptures and then stores it, giving 14, 12
				// and 10 at most. The loop stops once a frame reads below 4080 or the volt is no
				// longer above 10.
				if (statistics.GetMax() >= 4080)
				{
					while (statistics.GetMax() >= 4080 && volt > 10)
					{
						volt -= 2;
						bool changed;
						this.device.Parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", volt.ToString(), out changed);
						this.device.WriteParameters(false, true);
						global::System.Threading.Thread.Sleep(25);
						statistics = new global::A.FrameStatistics(this.AcquireFrame());
						this.SetVcdVolt(volt);
					}
				}
				// Scales the volt so that AvgMin would land near 2048, then clamps it to 10..32.
				// Volt 16 with AvgMin 3000 gives 16 × 2048 / 3000 = 10 in integer division; AvgMin
				// 4096 gives 8, which is raised to 10.
				if (statistics.AvgMin > 2048)
				{
					volt = volt * 2048 / statistics.AvgMin;
					volt = global::System.Math.Max(volt, 10);
					volt = global::System.Math.Min(volt, 32);
					bool changed;
					this.device.Parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", volt.ToString(), out changed);
					this.device.WriteParameters(false, true);
					global::System.Threading.Thread.Sleep(25);
					this.SetVcdVolt(volt);
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Starts from the current GetVcdVolt(), which is the value TuneVcd left if it ran. After
		/// the 50 ms Boost HV toggle and the new settings, the volt becomes volt × 3200 / max,
		/// clamped to 10..32; for example, volt 16 with max 2560 gives 20.
		/// </summary>
		public override void CalibrateIntegrationTime(global::Measurements.IntegrationSettings settings)
		{
			try
			{
				this.DisableBoostHv();
				this.ApplyIntegrationTime(settings);
				global::System.Threading.Thread.Sleep(20);
				global::A.FrameStatistics statistics = new global::A.FrameStatistics(this.AcquireFrame());
				int volt = this.GetVcdVolt();
				volt = volt * 3200 / statistics.GetMax();
				volt = global::System.Math.Max(volt, 10);
				volt = global::System.Math.Min(volt, 32);
				bool changed;
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", volt.ToString(), out changed);
				this.device.WriteParameters(false, true);
				global::System.Threading.Thread.Sleep(25);
				this.SetVcdVolt(volt);
			}
			catch
			{
				throw;
			}
		}
	}
}

/*
 * Calibrates the VCD voltage in the same overall way as AcquisitionVcdCalibration, but selects the
 * CDC frame type before each round of captures. CalibrateIntegrationTime also goes on to tune the
 * gain field of TCON_CSA_CTRL0. TuneVcd saves and restarts Boost HV, lowers the volt while frames
 * saturate, and scales it once by the average minimum. CalibrateIntegrationTime picks the lower of
 * a peak-based and an average-based volt and averages four frames at that volt to get a target. It
 * then steps the gain down until the average falls more than 5% below that target.
 */
namespace CalibrationModes
{
	/// <summary>
	/// This variant applies register changes with device.WriteParameters(false, false) and starts a scan before
	/// capturing each frame.
	/// </summary>
	internal class CsaTunedVcdCalibration : global::App.Calibration2.VcdCalibrationBase
	{
		public CsaTunedVcdCalibration(global::A.DeviceConnection device) : base(device)
		{
		}

		/// <summary>
		/// Saves the original Boost HV state before DisableBoostHv touches it, then leaves Boost HV
		/// on at GetVcdVolt().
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
				this.device.WriteParameters(false, false);
				global::System.Threading.Thread.Sleep(25);
			}
			catch
			{
				throw new global::System.Exception("Init Vcd fail");
			}
		}

		/// <summary>
		/// Falls back to disabled and 28 when a register cannot be read.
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
		/// Writes back the saved flag and volt; before ReadCurrentBoostHvState has run, these are
		/// false and 0.
		/// </summary>
		public override void RestoreVcd()
		{
			try
			{
				bool changed;
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", this.GetBoostHvEnabled().ToString(), out changed);
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", this.GetOriginalVcdVolt().ToString(), out changed);
				this.device.WriteParameters(false, false);
				global::System.Threading.Thread.Sleep(25);
			}
			catch
			{
				throw new global::System.Exception("Recover original Vcd fail");
			}
		}

		protected override void ApplyIntegrationTime(global::Measurements.IntegrationSettings settings)
		{
			try
			{
				bool changed;
				if (this.device.Parameters.HasAfeFreq100())
				{
					// When Parameters.HasAfeFreq100() is true, AFE_FREQ_100 gets ten times the AfeFrequency value,
					// for example 200 becomes 2000.
					this.device.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_100", (settings.AfeFrequency * 10).ToString(), out changed);
					this.device.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_10", settings.AfeFrequency.ToString(), out changed);
				}
				else
				{
					this.device.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_10", settings.AfeFrequency.ToString(), out changed);
				}
				this.device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", "0x" + settings.DaqConfig.ToString("X4"), out changed);
				this.device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CD_CONFIG1", "0x" + settings.CdConfig1.ToString("X4"), out changed);
				this.device.WriteParameters(false, false);
				// Waits 200 ms after this write, longer than the 25 ms used after the other writes
				// in this class.
				global::System.Threading.Thread.Sleep(200);
			}
			catch
			{
				throw new global::System.Exception("Set integration time parameters fail");
			}
		}

		/// <summary>
		/// Up to three tries. Each sets the capture trigger, waits 20 ms and requests BytePerFrame
		/// × FrameCount × 2 bytes. A null reply moves to the next try at once, and three null
		/// replies leave i at 3 and throw.
		/// </summary>
		protected override global::A.FrameData AcquireFrame()
		{
			global::A.FrameData result = null;
			int i = 0;
			for (i = 0; i < 3; i++)
			{
				this.device.SetCaptureTrigger(true);
				global::System.Threading.Thread.Sleep(20);
				byte[] frameBytes = this.device.RequestImage(this.device.BytePerFrame * this.device.FrameCount * 2);
				if (frameBytes != null)
				{
					result = new global::A.FrameData(this.device.BytePerFrame, this.device.GetRxStart(), this.device.GetRxEnd(), this.device.GetTxStart(), this.device.GetTxEnd(), frameBytes);
					break;
				}
			}
			if (i >= 3)
			{
				throw new global::System.Exception("Get frame image fail");
			}
			return result;
		}

		public override void TuneVcd()
		{
			try
			{
				this.InitializeVcd();
				this.ApplyIntegrationTime(this.integrationSettings);
				// The CDC frame type is selected after the settings write and before the first
				// capture.
				this.device.SelectFrameType((global::A.ScanMode)this.device.FrameTypes.CDC.Value);
				global::System.Threading.Thread.Sleep(20);
				global::A.FrameStatistics statistics = new global::A.FrameStatistics(this.AcquireFrame());
				int volt = this.GetVcdVolt();
				// Same saturation loop as in AcquisitionVcdCalibration: starting from 16, the volt
				// drops by 2 per pass, to 10 at the lowest, and each value is stored after its
				// frame is read.
				if (statistics.GetMax() >= 4080)
				{
					while (statistics.GetMax() >= 4080 && volt > 10)
					{
						volt -= 2;
						bool changed;
						this.device.Parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", volt.ToString(), out changed);
						this.device.WriteParameters(false, false);
						global::System.Threading.Thread.Sleep(25);
						statistics = new global::A.FrameStatistics(this.AcquireFrame());
						this.SetVcdVolt(volt);
					}
				}
				if (statistics.AvgMin > 2048)
				{
					// If statistics.AvgMin is 0, this branch is never reached, so no division by zero
					// can happen here.
					volt = volt * 2048 / statistics.AvgMin;
					volt = global::System.Math.Max(volt, 10);
					volt = global::System.Math.Min(volt, 32);
					bool changed;
					this.device.Parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", volt.ToString(), out changed);
					this.device.WriteParameters(false, false);
					global::System.Threading.Thread.Sleep(25);
					this.SetVcdVolt(volt);
				}
			}
			catch
			{
				throw;
			}
		}

		public override void CalibrateIntegrationTime(global::Measurements.IntegrationSettings settings)
		{
			try
			{
				// This class does not override DisableBoostHv, so the base version runs, writing
				// with WriteParameters(false, false) like the rest of this class.
				this.DisableBoostHv();
				this.ApplyIntegrationTime(settings);
				this.device.SelectFrameType((global::A.ScanMode)this.device.FrameTypes.CDC.Value);
				global::System.Threading.Thread.Sleep(20);
				global::A.FrameStatistics statistics = new global::A.FrameStatistics(this.AcquireFrame());
				int volt = this.GetVcdVolt();
				// Two candidates are computed in integer division, and the smaller one wins. Volt
				// 16 with max 4000 and AvgMin 2000 gives 16 × 3600 / 4000 = 14 by peak and 16 ×
				// 3200 / 2000 = 25 by average, so 14 is used. The upper clamp here is 28, not 32.
				int voltByPeak = volt * 3600 / statistics.GetMax();
				int voltByAverage = volt * 3200 / statistics.AvgMin;
				if (voltByPeak > voltByAverage)
				{
					volt = voltByAverage;
				}
				else
				{
					volt = voltByPeak;
				}
				volt = global::System.Math.Max(volt, 10);
				volt = global::System.Math.Min(volt, 28);
				bool changed;
				this.device.Parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", volt.ToString(), out changed);
				this.device.WriteParameters(false, false);
				this.SetVcdVolt(volt);
				global::System.Threading.Thread.Sleep(25);
				this.device.SelectFrameType((global::A.ScanMode)this.device.FrameTypes.CDC.Value);
				global::System.Threading.Thread.Sleep(20);
				// Four CDC frames at the new volt are averaged, and their mean AvgMin becomes the
				// target the gain search must stay near. For example, 2000, 2010, 1990 and 2004
				// sum to 8004, giving 2001.
				int loopCount = 4;
				int avgPixSum = 0;
				for (int i = 0; i < loopCount; i++)
				{
					statistics = new global::A.FrameStatistics(this.AcquireFrame());
					avgPixSum += statistics.AvgMin;
				}
				int desiredPCD = avgPixSum / loopCount;
				this.AdjustCsaGain(desiredPCD, loopCount);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Searches the gain field downward from 7680 in steps of 256. Each pass writes the gain,
		/// selects CDC frames, averages sampleCount frames and computes deviation = (target −
		/// average) / target. The loop continues while the average stays above 95% of the target
		/// and gain is not negative.
		/// </summary>
		private void AdjustCsaGain(int targetAverage, int sampleCount)
		{
			bool changed;
			int gain = 7680;
			global::A.FrameStatistics statistics;
			double threshold = 0.05;
			double deviation;
			do
			{
				int register = (int)(this.device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", false) as global::c.RegisterValue).GetValue();
				// Keeps the low byte of the register and ORs the gain above it, so 0x1234 with
				// gain 7680 (0x1E00) becomes 0x1E34. Steps of 256 change only the bits above that
				// byte.
				register &= 255;
				register |= gain;
				this.device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", "0x" + register.ToString("X4"), out changed);
				this.device.WriteParameters(false, false);
				this.device.SelectFrameType((global::A.ScanMode)this.device.FrameTypes.CDC.Value);
				global::System.Threading.Thread.Sleep(20);
				int sum = 0;
				int average = 0;
				for (int i = 0; i < sampleCount; i++)
				{
					statistics = new global::A.FrameStatistics(this.AcquireFrame());
					sum += statistics.AvgMin;
				}
				average = sum / sampleCount;
				deviation = (double)(targetAverage - average) / targetAverage;
				// Decremented after the measurement, so on exit gain is one step below the value
				// last written.
				gain -= 256;
			}
			while (deviation < threshold && gain >= 0);
			// If the last written gain pushed the average more than 5% low, adding 512 returns to
			// the value written before it. For example, with 7680 written (deviation 0.01) and
			// then 7424 (0.08), gain is now 7168, and 7168 + 512 = 7680 is written again. A
			// deviation of exactly 0.05, or an exit because gain went below 0, leaves the last
			// written value in place.
			if (deviation > threshold)
			{
				gain += 512;
				int register = (int)(this.device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", false) as global::c.RegisterValue).GetValue();
				register &= 255;
				register |= gain;
				this.device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", "0x" + register.ToString("X4"), out changed);
				this.device.WriteParameters(false, false);
			}
		}
	}
}

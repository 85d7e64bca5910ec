using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;

using A;
using ActivePen.CorrectionEditor;
using c;
using Measurements;

namespace App.Calibration
{
	/// <summary>
	/// The measurement data set of the TP characteristic window: with the parameters of the device
	/// or of a parameter file, one raw frame per integration time of the FrequencySweep table (1 to
	/// 14 µs), and per channel of the panel window the charge levels, the full-charge level (at
	/// 14 µs), the RC time constant and the mutual capacitance Cm.
	/// </summary>
	internal class TpCharacteristicData
	{
		/// <summary>
		/// Where the parameters come from: an .xml parameter file or the device.
		/// </summary>
		public enum ParameterSource
		{
			XmlFile,
			Device
		}

		/// <summary>
		/// One channel: X the CS channel, Y the CD channel.
		/// </summary>
		public struct Channel
		{
			public int X;

			public int Y;

			public Channel(int x, int y)
			{
				this.X = x;
				this.Y = y;
			}
		}

		/// <summary>
		/// Cm = level / 4096 x AdcVolts x Cfb / Vcd, with Cfb = (CfbSel + 1) x CfbStepPf (pF).
		/// </summary>
		private const double CfbStepPf = 0.1;

		private const double AdcVolts = 3.3;

		private DeviceConnection device;

		private FrequencySweep sweep;

		/// <summary>
		/// Integration times, ascending; the last is the full charge.
		/// </summary>
		public List<IntegrationSettings> IntegrationTimes;

		/// <summary>
		/// Channels listed in the grid and the simplified report: the corners and the centre of the frame.
		/// </summary>
		public List<Channel> Channels = new List<Channel>();

		/// <summary>
		/// Mean and standard deviation of the window level, per integration time.
		/// </summary>
		public List<double> LevelMeans = new List<double>();

		public List<double> LevelDeviations = new List<double>();

		/// <summary>
		/// The raw frame of each integration time.
		/// </summary>
		public List<byte[]> Frames = new List<byte[]>();

		/// <summary>
		/// Per window channel (row-major): RC time constant (µs), the time index where the level
		/// first reaches 1 - 1/e and 95 % of the full charge, full-charge level, Cm (pF).
		/// </summary>
		public List<double> TimeConstants = new List<double>();

		public List<int> TimeConstantIndexes = new List<int>();

		public List<int> SettledIndexes = new List<int>();

		public List<double> FullChargeLevels = new List<double>();

		public List<double> MutualCapacitances = new List<double>();

		/// <summary>
		/// Per integration time, the level of every window channel (row-major).
		/// </summary>
		public List<double[]> Levels = new List<double[]>();

		/// <summary>
		/// VCD voltage.
		/// </summary>
		public double VcdVoltage;

		/// <summary>
		/// CfbSel and ShGain: TCON_CSA_CTRL0 bits 8-12 and 0-1 during the measurement.
		/// </summary>
		public int CfbSel;

		public int ShGain;

		/// <summary>
		/// Source XmlFile loads the parameter file (throws on a bad one) into the device's parameters.
		/// </summary>
		public TpCharacteristicData(DeviceConnection device, ParameterSource source, string xmlPath)
		{
			if (device == null || !device.IsConnected() || device.Parameters == null)
			{
				throw new InvalidOperationException("Device is not connected.");
			}
			if (source == ParameterSource.XmlFile)
			{
				DeviceParameters parameters = new DeviceParameters(device.Parameters);
				parameters.Update(DeviceParameters.LoadFile(xmlPath, true));
				device.Parameters = parameters;
			}
			this.device = device;
			this.sweep = new FrequencySweep(device, xmlPath);
			this.IntegrationTimes = this.sweep.SweepPoints;
			int columns = device.BytePerFrame;
			int rows = device.FrameCount;
			this.Channels.Add(new Channel(0, 0));
			this.Channels.Add(new Channel(columns - 1, 0));
			this.Channels.Add(new Channel(columns / 2, rows / 2));
			this.Channels.Add(new Channel(0, rows - 1));
			this.Channels.Add(new Channel(columns - 1, rows - 1));
		}

		/// <summary>
		/// Runs the measurement, reporting the index of each integration time done, and restores
		/// the swept registers at the end.
		/// </summary>
		public void Measure(ref BackgroundWorker worker)
		{
			int x1 = this.device.GetRxStart();
			int xn = this.device.GetRxEnd();
			int y1 = this.device.GetTxStart();
			int yn = this.device.GetTxEnd();
			this.sweep.LoadRegisters();
			this.sweep.ApplyDefaults();
			try
			{
				this.VcdVoltage = (this.device.Parameters.GetRegister("Boost HV", "Boost HV", "VCD_VOLT", false) as RegisterValue).GetValue();
				long control = (this.device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", false) as RegisterValue).GetValue();
				this.CfbSel = (int)(control >> 8) & 0x1F;
				this.ShGain = (int)control & 3;
				this.device.SelectFrameType((ScanMode)this.device.FrameTypes.CDC.Value);
				this.device.SetCaptureTrigger(true);
				for (int i = 0; i < this.IntegrationTimes.Count; i++)
				{
					this.sweep.ApplySweepPoint(this.IntegrationTimes[i]);
					byte[] frame = this.RequestFrame();
					int[] cells = new FrameData(this.device.BytePerFrame, x1, xn, y1, yn, frame).Cells.Cast<int>().ToArray();
					this.Frames.Add(frame);
					this.Levels.Add(Array.ConvertAll(cells, cell => (double)cell));
					this.LevelMeans.Add(FrameStatistics.Mean(cells));
					this.LevelDeviations.Add(FrameStatistics.Deviation(cells));
					worker.ReportProgress(i);
				}
			}
			finally
			{
				this.device.SetCaptureTrigger(false);
				this.sweep.ApplyCurrentValues();
			}
			for (int j = 0; j < this.Levels[0].Length; j++)
			{
				double full = this.Levels[this.IntegrationTimes.Count - 1][j];
				this.FullChargeLevels.Add(full);
				this.TimeConstants.Add(this.TimeToReach(j, full * (1 - 1 / Math.E)));
				this.TimeConstantIndexes.Add(this.IndexReaching(j, full * (1 - 1 / Math.E)));
				this.SettledIndexes.Add(this.IndexReaching(j, full * 0.95));
				this.MutualCapacitances.Add(full / 4096 * AdcVolts * (this.CfbSel + 1) * CfbStepPf / this.VcdVoltage);
			}
		}

		/// <summary>
		/// The first integration time index at which window channel j reaches the level.
		/// </summary>
		private int IndexReaching(int j, double level)
		{
			int i = 0;
			while (i < this.IntegrationTimes.Count - 1 && this.Levels[i][j] < level)
			{
				i++;
			}
			return i;
		}

		/// <summary>
		/// The time at which window channel j reaches the level, interpolated linearly between the
		/// measured times (from zero before the first).
		/// </summary>
		private double TimeToReach(int j, double level)
		{
			int i = this.IndexReaching(j, level);
			double time = i > 0 ? this.IntegrationTimes[i - 1].IntegrationTime : 0;
			double before = i > 0 ? this.Levels[i - 1][j] : 0;
			if (this.Levels[i][j] <= before)
			{
				return this.IntegrationTimes[i].IntegrationTime;
			}
			return time + (this.IntegrationTimes[i].IntegrationTime - time) * (level - before) / (this.Levels[i][j] - before);
		}

		/// <summary>
		/// One raw frame; a missing frame is asked for again up to three times.
		/// </summary>
		private byte[] RequestFrame()
		{
			for (int attempt = 0; attempt < 3; attempt++)
			{
				byte[] frame = this.device.RequestImage(this.device.BytePerFrame * this.device.FrameCount * 2);
				if (frame != null)
				{
					return frame;
				}
				Thread.Sleep(20);
			}
			throw new IOException("No frame from the device.");
		}
	}
}

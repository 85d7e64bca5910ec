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
	internal class p
	{
		/// <summary>
		/// Where the parameters come from: A an .xml parameter file, a the device.
		/// </summary>
		public enum nh
		{
			A,
			a
		}

		/// <summary>
		/// One channel: A the X (CS) channel, a the Y (CD) channel.
		/// </summary>
		public struct Channel
		{
			public int A;

			public int a;

			public Channel(int x, int y)
			{
				this.A = x;
				this.a = y;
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
		public List<IntegrationSettings> drn;

		/// <summary>
		/// Channels listed in the grid and the simplified report: the corners and the centre of the frame.
		/// </summary>
		public List<Channel> dro = new List<Channel>();

		/// <summary>
		/// Mean and standard deviation of the window level, per integration time.
		/// </summary>
		public List<double> drp = new List<double>();

		public List<double> drq = new List<double>();

		/// <summary>
		/// The raw frame of each integration time.
		/// </summary>
		public List<byte[]> drr = new List<byte[]>();

		/// <summary>
		/// Per window channel (row-major): RC time constant (µs), the time index where the level
		/// first reaches 1 - 1/e and 95 % of the full charge, full-charge level, Cm (pF).
		/// </summary>
		public List<double> drs = new List<double>();

		public List<int> drt = new List<int>();

		public List<int> dru = new List<int>();

		public List<double> drw = new List<double>();

		public List<double> drx = new List<double>();

		/// <summary>
		/// Per integration time, the level of every window channel (row-major).
		/// </summary>
		public List<double[]> drv = new List<double[]>();

		/// <summary>
		/// VCD voltage.
		/// </summary>
		public double dry;

		/// <summary>
		/// CfbSel and ShGain: TCON_CSA_CTRL0 bits 8-12 and 0-1 during the measurement.
		/// </summary>
		public int dsa;

		public int dsd;

		/// <summary>
		/// Source A loads the parameter file (throws on a bad one) into the device's parameters.
		/// </summary>
		public p(DeviceConnection device, nh source, string xmlPath)
		{
			if (device == null || !device.IsConnected() || device.Parameters == null)
			{
				throw new InvalidOperationException("Device is not connected.");
			}
			if (source == nh.A)
			{
				DeviceParameters parameters = new DeviceParameters(device.Parameters);
				parameters.Update(DeviceParameters.LoadFile(xmlPath, true));
				device.Parameters = parameters;
			}
			this.device = device;
			this.sweep = new FrequencySweep(device, xmlPath);
			this.drn = this.sweep.SweepPoints;
			int columns = device.BytePerFrame;
			int rows = device.FrameCount;
			this.dro.Add(new Channel(0, 0));
			this.dro.Add(new Channel(columns - 1, 0));
			this.dro.Add(new Channel(columns / 2, rows / 2));
			this.dro.Add(new Channel(0, rows - 1));
			this.dro.Add(new Channel(columns - 1, rows - 1));
		}

		/// <summary>
		/// Runs the measurement, reporting the index of each integration time done, and restores
		/// the swept registers at the end.
		/// </summary>
		public void A(ref BackgroundWorker worker)
		{
			int x1 = this.device.GetRxStart();
			int xn = this.device.GetRxEnd();
			int y1 = this.device.GetTxStart();
			int yn = this.device.GetTxEnd();
			this.sweep.LoadRegisters();
			this.sweep.ApplyDefaults();
			try
			{
				this.dry = (this.device.Parameters.GetRegister("Boost HV", "Boost HV", "VCD_VOLT", false) as RegisterValue).GetValue();
				long control = (this.device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", false) as RegisterValue).GetValue();
				this.dsa = (int)(control >> 8) & 0x1F;
				this.dsd = (int)control & 3;
				this.device.SelectFrameType((ScanMode)this.device.FrameTypes.CDC.Value);
				this.device.SetCaptureTrigger(true);
				for (int i = 0; i < this.drn.Count; i++)
				{
					this.sweep.ApplySweepPoint(this.drn[i]);
					byte[] frame = this.RequestFrame();
					int[] cells = new FrameData(this.device.BytePerFrame, x1, xn, y1, yn, frame).Cells.Cast<int>().ToArray();
					this.drr.Add(frame);
					this.drv.Add(Array.ConvertAll(cells, cell => (double)cell));
					this.drp.Add(FrameStatistics.Mean(cells));
					this.drq.Add(FrameStatistics.Deviation(cells));
					worker.ReportProgress(i);
				}
			}
			finally
			{
				this.device.SetCaptureTrigger(false);
				this.sweep.ApplyCurrentValues();
			}
			for (int j = 0; j < this.drv[0].Length; j++)
			{
				double full = this.drv[this.drn.Count - 1][j];
				this.drw.Add(full);
				this.drs.Add(this.TimeToReach(j, full * (1 - 1 / Math.E)));
				this.drt.Add(this.IndexReaching(j, full * (1 - 1 / Math.E)));
				this.dru.Add(this.IndexReaching(j, full * 0.95));
				this.drx.Add(full / 4096 * AdcVolts * (this.dsa + 1) * CfbStepPf / this.dry);
			}
		}

		/// <summary>
		/// The first integration time index at which window channel j reaches the level.
		/// </summary>
		private int IndexReaching(int j, double level)
		{
			int i = 0;
			while (i < this.drn.Count - 1 && this.drv[i][j] < level)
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
			double time = i > 0 ? this.drn[i - 1].IntegrationTime : 0;
			double before = i > 0 ? this.drv[i - 1][j] : 0;
			if (this.drv[i][j] <= before)
			{
				return this.drn[i].IntegrationTime;
			}
			return time + (this.drn[i].IntegrationTime - time) * (level - before) / (this.drv[i][j] - before);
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

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using A;
using Firmware;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Finds the touch threshold from the controller's raw frames: it averages untouched frames as
	/// the baseline (while no contact is reported), then asks for touches on the regions of its
	/// subclass. In each frame the cell of the largest rise over the baseline is the touch; when
	/// it triggers (rise above processedDataTrigger, or above 3 % of the baseline) its rise counts
	/// for the region it lies in, which keeps the largest. When every region is measured and the
	/// finger is lifted, THRESHOLD = signalPercentage % of the weakest region's rise, written with
	/// its derived registers and applied.
	/// </summary>
	internal abstract class TouchThresholdDialog : TouchTestDialog
	{
		private const int BaselineFrames = 8;

		private int signalPercentage;

		private bool triggerByProcessedData;

		private int processedDataTrigger;

		private Timer timer = new Timer();

		private bool touching;

		private int x1, xn, y1, yn;

		private double[] baseline;

		private int baselineCount;

		private int[] peaks;

		protected TouchThresholdDialog(DeviceConnection device, IResultSink sink, bool oneShot, string warningKey, int signalPercentage, bool triggerByProcessedData, int processedDataTrigger)
			: base(device, sink, oneShot, "formAdvancedSettingTabPageThresholdAdjustmentName", warningKey)
		{
			this.signalPercentage = signalPercentage;
			this.triggerByProcessedData = triggerByProcessedData;
			this.processedDataTrigger = processedDataTrigger;
			this.timer.Interval = 50;
			this.timer.Tick += new EventHandler(this.OnTick);
			this.touchPanel.Paint += new PaintEventHandler(this.OnPanelPaint);
			this.FormClosing += (sender, e) => this.Stop();
		}

		/// <summary>
		/// The regions to touch, in window coordinates 0..1 (0 = first channel, 1 = last). A cell
		/// belongs to the first region that holds its position.
		/// </summary>
		protected abstract RectangleF[] Regions { get; }

		protected override void Begin()
		{
			this.x1 = this.device.GetRxStart();
			this.xn = this.device.GetRxEnd();
			this.y1 = this.device.GetTxStart();
			this.yn = this.device.GetTxEnd();
			this.baseline = new double[(this.xn - this.x1 + 1) * (this.yn - this.y1 + 1)];
			this.baselineCount = 0;
			this.peaks = new int[this.Regions.Length];
			this.labelMessage.Text = LocalizedStrings.GetString("msgDontTouch");
			this.device.SelectFrameType((ScanMode)this.device.FrameTypes.CDC.Value);
			this.device.SetCaptureTrigger(true);
			AppEvents.SensorReport += this.OnTouch;
			this.timer.Start();
		}

		private void Stop()
		{
			if (this.timer.Enabled)
			{
				this.timer.Stop();
				AppEvents.SensorReport -= this.OnTouch;
				this.device.SetCaptureTrigger(false);
			}
		}

		private void OnTouch(object sender, TouchFrameEventArgs e)
		{
			this.touching = e.Trajectory.Points.Any(point => point.Tip != 0);
		}

		private void OnTick(object sender, EventArgs e)
		{
			byte[] frame = this.device.RequestImage(this.device.BytePerFrame * this.device.FrameCount * 2);
			if (frame == null)
			{
				return;
			}
			int width = this.xn - this.x1 + 1;
			int[,] cells = new FrameData(this.device.BytePerFrame, this.x1, this.xn, this.y1, this.yn, frame).Cells;
			if (this.baselineCount < BaselineFrames)
			{
				// A touch during the baseline starts it again.
				this.baselineCount = this.touching ? 0 : this.baselineCount + 1;
				for (int i = 0; i < this.baseline.Length; i++)
				{
					double level = cells[i / width, i % width];
					this.baseline[i] = this.baselineCount == 1 ? level : this.baseline[i] + level;
				}
				if (this.baselineCount == BaselineFrames)
				{
					for (int i = 0; i < this.baseline.Length; i++)
					{
						this.baseline[i] /= BaselineFrames;
					}
					this.labelMessage.Text = LocalizedStrings.GetString("msgPleaseTouch");
				}
				return;
			}
			int peak = 0;
			int rise = int.MinValue;
			for (int i = 0; i < this.baseline.Length; i++)
			{
				int cell = (int)Math.Round(cells[i / width, i % width] - this.baseline[i]);
				if (cell > rise)
				{
					peak = i;
					rise = cell;
				}
			}
			int region = this.RegionOf(peak % width, peak / width);
			if (region >= 0 && rise > (this.triggerByProcessedData ? this.processedDataTrigger : this.baseline[peak] * 3 / 100))
			{
				this.peaks[region] = Math.Max(this.peaks[region], rise);
			}
			this.touchPanel.Invalidate();
			if (!this.touching && this.peaks.All(peak => peak > 0))
			{
				this.Stop();
				int threshold = this.peaks.Min() * this.signalPercentage / 100;
				TerminalCorrectionForm.WriteThreshold(this.device, threshold);
				this.Finish(true, "THRESHOLD = " + threshold + " (" + this.signalPercentage + " % of the signal " + this.peaks.Min() + ")");
			}
		}

		private int RegionOf(int column, int row)
		{
			PointF cell = new PointF((float)column / Math.Max(1, this.xn - this.x1), (float)row / Math.Max(1, this.yn - this.y1));
			RectangleF[] regions = this.Regions;
			for (int i = 0; i < regions.Length; i++)
			{
				if (cell.X >= regions[i].Left && cell.X <= regions[i].Right && cell.Y >= regions[i].Top && cell.Y <= regions[i].Bottom)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Draws the regions on the panel picture: grey to touch, green once measured.
		/// </summary>
		private void OnPanelPaint(object sender, PaintEventArgs e)
		{
			RectangleF[] regions = this.Regions;
			SizeF size = this.touchPanel.ClientSize - new Size(12, 12);
			for (int i = 0; i < regions.Length; i++)
			{
				RectangleF area = new RectangleF(6 + regions[i].X * size.Width - 3, 6 + regions[i].Y * size.Height - 3, regions[i].Width * size.Width + 6, regions[i].Height * size.Height + 6);
				e.Graphics.FillRectangle(this.peaks != null && this.peaks[i] > 0 ? Brushes.Green : Brushes.LightGray, area);
			}
		}
	}
}

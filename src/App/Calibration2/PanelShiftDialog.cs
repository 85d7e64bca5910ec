using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using A;
using Calibration.Forms;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Panel shift with the display connected: shows four numbered targets full screen
	/// (CoordinateCalibrationForm), one stroke per target in order, and finds the output
	/// orientation (OUT_SWAP_XY, OUT_FLIP_X, OUT_FLIP_Y) that brings the strokes nearest to their
	/// targets; the remaining mean offset is reported as the shift. The orientation is written and
	/// applied.
	/// </summary>
	internal class PanelShiftDialog : TouchTestDialog
	{
		public enum PanelShiftMode
		{
			WithDisplay,
		}

		private const int MaxRaw = 32767;

		/// <summary>
		/// Top-left, top-right, bottom-left, bottom-right, an eighth of the panel from its edges.
		/// </summary>
		private static readonly TargetPoint[] Targets =
		{
			new TargetPoint(4096, 4096), new TargetPoint(28671, 4096), new TargetPoint(4096, 28671), new TargetPoint(28671, 28671),
		};

		private CoordinateCalibrationForm calibration;

		private PointF[] found;

		public PanelShiftDialog(DeviceConnection device, IResultSink sink, bool oneShot, PanelShiftMode mode)
			: base(device, sink, oneShot, "formAdvancedSettingTabPagePanelShiftName", "msgPanelShiftWarning")
		{
			this.touchPanel.Paint += new PaintEventHandler(this.OnPanelPaint);
		}

		/// <summary>
		/// Subscribe() and Unsubscribe() must be called in pairs: the dialog follows the touch reports
		/// to close the target screen when the last target has been touched.
		/// </summary>
		public void Subscribe()
		{
			AppEvents.SensorReport += this.OnTouch;
		}

		public void Unsubscribe()
		{
			AppEvents.SensorReport -= this.OnTouch;
		}

		protected override void Begin()
		{
			SizeF millimetres = new SizeF(this.device.Parameters.FindRegister("LCD_W", true).GetValue() / 10f, this.device.Parameters.FindRegister("LCD_H", true).GetValue() / 10f);
			List<TouchSession> strokes;
			this.labelMessage.Text = LocalizedStrings.GetString("msgPleaseTouch");
			using (this.calibration = new CoordinateCalibrationForm(Targets, millimetres, new SizeF(MaxRaw, MaxRaw)))
			{
				this.calibration.ShowDialog(this);
				strokes = this.calibration.GetStrokes();
			}
			this.calibration = null;
			if (strokes.Count < Targets.Length)
			{
				this.Finish(false, "Data collection not completed");
				return;
			}
			this.found = strokes.Take(Targets.Length).Select(stroke => stroke.Mean()).ToArray();
			this.touchPanel.Invalidate();
			bool swap, flipX, flipY;
			PointF shift = Calculate(this.found, this.Applied("OUT_SWAP_XY"), this.Applied("OUT_FLIP_X"), this.Applied("OUT_FLIP_Y"), out swap, out flipX, out flipY);
			bool changed;
			this.device.Parameters.SetRegister("Controller", "Output", "OUT_SWAP_XY", swap.ToString(), out changed);
			this.device.Parameters.SetRegister("Controller", "Output", "OUT_FLIP_X", flipX.ToString(), out changed);
			this.device.Parameters.SetRegister("Controller", "Output", "OUT_FLIP_Y", flipY.ToString(), out changed);
			this.device.WriteParameters(false, false);
			this.Finish(true, "OUT_SWAP_XY = " + swap + ", OUT_FLIP_X = " + flipX + ", OUT_FLIP_Y = " + flipY + ", Shift = " + Math.Round(shift.X) + ", " + Math.Round(shift.Y));
		}

		private bool Applied(string name)
		{
			return this.device.Parameters.FindRegister(name, true).GetValue() != 0;
		}

		/// <summary>
		/// The reports carry panel positions swapped, then flipped by the current settings. These
		/// are undone, and of the eight settings the one whose reports lie nearest to the targets
		/// is chosen; returns the mean offset of its reports from the targets.
		/// </summary>
		internal static PointF Calculate(PointF[] reports, bool currentSwap, bool currentFlipX, bool currentFlipY, out bool swap, out bool flipX, out bool flipY)
		{
			PointF[] panel = reports.Select(report => Unmap(report, currentSwap, currentFlipX, currentFlipY)).ToArray();
			double best = double.MaxValue;
			swap = flipX = flipY = false;
			PointF shift = PointF.Empty;
			for (int setting = 0; setting < 8; setting++)
			{
				PointF[] mapped = panel.Select(point => Map(point, (setting & 4) != 0, (setting & 1) != 0, (setting & 2) != 0)).ToArray();
				double error = mapped.Select((point, i) => (double)PointMapper.Distance(point, new PointF(Targets[i].X, Targets[i].Y))).Sum();
				if (error < best)
				{
					best = error;
					swap = (setting & 4) != 0;
					flipX = (setting & 1) != 0;
					flipY = (setting & 2) != 0;
					shift = new PointF(mapped.Select((point, i) => point.X - Targets[i].X).Average(), mapped.Select((point, i) => point.Y - Targets[i].Y).Average());
				}
			}
			return shift;
		}

		private static PointF Map(PointF point, bool swap, bool flipX, bool flipY)
		{
			PointF swapped = swap ? new PointF(point.Y, point.X) : point;
			return new PointF(flipX ? MaxRaw - swapped.X : swapped.X, flipY ? MaxRaw - swapped.Y : swapped.Y);
		}

		private static PointF Unmap(PointF point, bool swap, bool flipX, bool flipY)
		{
			PointF unflipped = new PointF(flipX ? MaxRaw - point.X : point.X, flipY ? MaxRaw - point.Y : point.Y);
			return swap ? new PointF(unflipped.Y, unflipped.X) : unflipped;
		}

		/// <summary>
		/// Closes the target screen after the finger leaves the last target (once the screen has
		/// taken the report).
		/// </summary>
		private void OnTouch(object sender, TouchFrameEventArgs e)
		{
			if (this.calibration != null && e.Trajectory.Points.Any(point => point.Tip == 0))
			{
				this.BeginInvoke(new Action(() =>
				{
					if (this.calibration != null && this.calibration.GetStrokes().Count >= Targets.Length)
					{
						this.calibration.Close();
					}
				}));
			}
		}

		/// <summary>
		/// Draws the targets as crosses and the stroke means found as dots.
		/// </summary>
		private void OnPanelPaint(object sender, PaintEventArgs e)
		{
			SizeF scale = new SizeF((this.touchPanel.ClientSize.Width - 1f) / MaxRaw, (this.touchPanel.ClientSize.Height - 1f) / MaxRaw);
			foreach (TargetPoint target in Targets)
			{
				e.Graphics.DrawLine(Pens.Black, target.X * scale.Width - 6, target.Y * scale.Height, target.X * scale.Width + 6, target.Y * scale.Height);
				e.Graphics.DrawLine(Pens.Black, target.X * scale.Width, target.Y * scale.Height - 6, target.X * scale.Width, target.Y * scale.Height + 6);
			}
			foreach (PointF point in this.found ?? new PointF[0])
			{
				e.Graphics.FillEllipse(Brushes.Green, point.X * scale.Width - 4, point.Y * scale.Height - 4, 8, 8);
			}
		}
	}
}

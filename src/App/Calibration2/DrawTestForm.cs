/*
 * Collects touch points from AppEvents.SensorReport into one stroke per contact, paints them
 * scaled to the canvas, and shows the report rate and a seconds countdown. Reports arrive only
 * between SubscribeEvents and UnsubscribeEvents, which the caller must pair. The countdown starts
 * when the form is shown, and every report resets it to 60. When it reaches zero it goes through
 * Finish, the same path the keep and discard buttons use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using ActivePneAcquisition;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// The drawing test: draws the touch reports of the controller as strokes
	/// and shows their report rate. It closes when no report came for TimeoutSeconds. Driven by the
	/// one-shot run it asks to keep (DialogResult.Yes) or discard (DialogResult.No) the tuning
	/// changes and reports the choice to the sink; a timeout there gives DialogResult.Cancel.
	/// </summary>
	internal class DrawTestForm : Form
	{
		private const int TimeoutSeconds = 60;

		private IResultSink sink;

		private bool oneShot;

		/// <summary>
		/// Every stroke drawn since the last clear, kept in drawing order for painting.
		/// </summary>
		private List<List<PointF>> strokes = new List<List<PointF>>();

		/// <summary>
		/// Maps a contact id to its unfinished stroke; the list is the same object held in strokes,
		/// so appending to it changes the painted stroke.
		/// </summary>
		private Dictionary<int, List<PointF>> open = new Dictionary<int, List<PointF>>();

		/// <summary>
		/// Counts reports since the first report of the current touch; firstStamp holds that first
		/// report's timestamp.
		/// </summary>
		private int reports;

		private int firstStamp;

		private int secondsLeft = TimeoutSeconds;

		private BufferedPanel canvas = new BufferedPanel();

		private FlowLayoutPanel bar = new FlowLayoutPanel();

		private Label labelReportRate = new Label();

		private Label labelTimeout = new Label();

		private Timer timer = new Timer();

		public DrawTestForm(DeviceConnection device, IResultSink sink, bool oneShot)
		{
			this.sink = sink;
			this.oneShot = oneShot;

			this.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageDrawingName");
			this.Icon = IconProvider.GetIcon();
			this.ClientSize = new Size(800, 600);
			this.StartPosition = FormStartPosition.CenterParent;
			this.canvas.Name = "canvas";
			this.canvas.Dock = DockStyle.Fill;
			this.canvas.BackColor = Color.White;
			this.canvas.Paint += new PaintEventHandler(this.OnCanvasPaint);
			this.bar.Dock = DockStyle.Top;
			this.bar.AutoSize = true;
			Label warning = new Label();
			warning.AutoSize = true;
			warning.Text = LocalizedStrings.GetString(oneShot ? "msgDrawingConfirmBehaviorWarning" : "msgDrawingWarning");
			this.labelReportRate.Name = "labelReportRate";
			this.labelReportRate.AutoSize = true;
			this.labelTimeout.AutoSize = true;
			this.bar.Controls.Add(warning);
			// The flow break puts the warning on its own row, with the labels and buttons below
			// it.
			this.bar.SetFlowBreak(warning, true);
			this.bar.Controls.Add(this.labelReportRate);
			this.bar.Controls.Add(this.labelTimeout);
			this.AddButton("buttonClearScreen", "msgDrawingClearScreenButton", (sender, e) => this.ClearScreen());
			if (oneShot)
			{
				this.AddButton("buttonReserveChanges", "msgDrawingReserveChangesButton", (sender, e) => this.Finish(DialogResult.Yes, true, "Keep changes"));
				this.AddButton("buttonCancelChanges", "msgDrawingCancelChangesButton", (sender, e) => this.Finish(DialogResult.No, false, "Discard changes"));
			}
			else
			{
				this.AddButton("buttonCancel", "msgDrawingCancelButton", (sender, e) => this.Close());
			}
			this.Controls.Add(this.canvas);
			// The bar has the higher index, so it docks first and the Fill canvas takes the space
			// under it.
			this.Controls.Add(this.bar);

			this.timer.Interval = 1000;
			this.timer.Tick += new EventHandler(this.OnTimerTick);
			this.Shown += (sender, e) => this.timer.Start();
			this.FormClosed += (sender, e) => this.timer.Dispose();
			// Sets the starting label texts: "-" for the rate and the full countdown.
			this.ClearScreen();
		}

		public void SubscribeEvents()
		{
			AppEvents.SensorReport += new EventHandler<TouchFrameEventArgs>(this.OnSensorReport);
		}

		public void UnsubscribeEvents()
		{
			AppEvents.SensorReport -= new EventHandler<TouchFrameEventArgs>(this.OnSensorReport);
		}

		private void AddButton(string name, string key, EventHandler click)
		{
			Button button = new Button();
			button.Name = name;
			button.AutoSize = true;
			button.Text = LocalizedStrings.GetString(key);
			button.Click += click;
			this.bar.Controls.Add(button);
		}

		/// <summary>
		/// Each contact draws one stroke from touch-down to lift-off. The report rate is measured
		/// from the first report of a touch on.
		/// </summary>
		private void OnSensorReport(object sender, TouchFrameEventArgs e)
		{
			TouchFrame frame = e.Trajectory;
			// With no contact open, a new touch is starting, so rate measuring begins again from
			// this report.
			if (this.open.Count == 0)
			{
				this.reports = 0;
			}
			foreach (TouchPoint point in frame.Points)
			{
				List<PointF> stroke;
				// A Tip of 0 ends the contact without adding its point; removing an id that is not
				// open does nothing.
				if (point.Tip == 0)
				{
					this.open.Remove(point.ContactId);
				}
				else if (this.open.TryGetValue(point.ContactId, out stroke))
				{
					stroke.Add(point.NormalizedPoint);
				}
				else
				{
					// A new contact starts with one point, so every stroke has at least one point
					// when painted.
					this.open[point.ContactId] = new List<PointF> { point.NormalizedPoint };
					this.strokes.Add(this.open[point.ContactId]);
				}
			}
			// Post-increment: the first report only records its stamp. Example: at the 11th
			// report, 10 intervals over 10000 units (1 s) give 10 * 10000 / 10000 = 10 Hz, with
			// integer division. The check below keeps the divisor positive.
			if (this.reports++ == 0)
			{
				this.firstStamp = frame.Timestamp;
			}
			else if (frame.Timestamp > this.firstStamp)
			{
				// Timestamps count 100 µs.
				this.ShowReportRate((this.reports - 1) * 10000 / (frame.Timestamp - this.firstStamp) + " Hz");
			}
			this.secondsLeft = TimeoutSeconds;
			this.ShowTimeout();
			this.canvas.Invalidate();
		}

		private void OnCanvasPaint(object sender, PaintEventArgs e)
		{
			// Points are stored normalized and scaled at paint time, so on an 800×600 canvas (0.5,
			// 0.25) becomes (400, 150), and strokes follow resizing.
			SizeF size = this.canvas.ClientSize;
			using (Pen pen = new Pen(Color.Blue, 2F))
			{
				foreach (List<PointF> stroke in this.strokes)
				{
					PointF[] points = stroke.ConvertAll(p => new PointF(p.X * size.Width, p.Y * size.Height)).ToArray();
					// DrawLines needs at least two points, so a single-point stroke is drawn as a
					// 4-pixel dot centred on it.
					if (points.Length > 1)
					{
						e.Graphics.DrawLines(pen, points);
					}
					else
					{
						e.Graphics.FillEllipse(Brushes.Blue, points[0].X - 2, points[0].Y - 2, 4, 4);
					}
				}
			}
		}

		/// <summary>
		/// The report counter is not reset here; clearing open makes the next report reset it.
		/// </summary>
		private void ClearScreen()
		{
			this.strokes.Clear();
			this.open.Clear();
			this.ShowReportRate("-");
			this.ShowTimeout();
			this.canvas.Invalidate();
		}

		private void ShowReportRate(string rate)
		{
			this.labelReportRate.Text = LocalizedStrings.GetString("msgDrawingReportRateLabel") + " " + rate;
		}

		private void ShowTimeout()
		{
			this.labelTimeout.Text = LocalizedStrings.GetString("msgDrawingTimeoutLabel") + " " + this.secondsLeft + " " + LocalizedStrings.GetString("msgDrawingTimeoutUnit");
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			this.secondsLeft--;
			this.ShowTimeout();
			// When the countdown runs out, it finishes with Cancel whether or not the run is
			// one-shot; only one-shot writes to the sink.
			if (this.secondsLeft <= 0)
			{
				this.Finish(DialogResult.Cancel, false, "Timeout");
			}
		}

		private void Finish(DialogResult result, bool normal, string message)
		{
			// The timer is stopped first so no tick can call Finish again while the form closes.
			this.timer.Stop();
			if (this.oneShot && this.sink != null)
			{
				StepDialog.WriteStatus(this.sink, normal, message);
			}
			this.DialogResult = result;
			this.Close();
		}
	}
}
